// Binding type for the SDK's com.obrafen.visitor.api.json.JSONTokener, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Obrafen.Visitor.Api.Json {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.obrafen.visitor.api.json']/class[@name='JSONTokener']"
	[global::Android.Runtime.Register ("com/obrafen/visitor/api/json/JSONTokener", DoNotGenerateAcw=true)]
	public class JSONTokener : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/obrafen/visitor/api/json/JSONTokener", typeof (JSONTokener));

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
