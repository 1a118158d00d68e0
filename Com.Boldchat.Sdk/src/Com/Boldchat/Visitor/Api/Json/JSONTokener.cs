// Binding type for the SDK's com.boldchat.visitor.api.json.JSONTokener, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api.Json {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONTokener']"
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/json/JSONTokener", DoNotGenerateAcw=true)]
	public class JSONTokener : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/json/JSONTokener", typeof (JSONTokener));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected JSONTokener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
