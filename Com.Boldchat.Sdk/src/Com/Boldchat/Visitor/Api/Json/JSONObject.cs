// Binding type for the SDK's com.boldchat.visitor.api.json.JSONObject, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api.Json {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONObject']"
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/json/JSONObject", DoNotGenerateAcw=true)]
	public class JSONObject : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/json/JSONObject", typeof (JSONObject));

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

		protected JSONObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
