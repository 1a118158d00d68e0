// Binding type for the SDK's org.java_websocket.WebSocketImpl, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Java_websocket {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.java_websocket']/class[@name='WebSocketImpl']"
	[global::Android.Runtime.Register ("org/java_websocket/WebSocketImpl", DoNotGenerateAcw=true)]
	public class WebSocketImpl : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/java_websocket/WebSocketImpl", typeof (WebSocketImpl));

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

		protected WebSocketImpl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
