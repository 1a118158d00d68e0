// Binding type for the SDK's com.obrafen.sdk.ObraFenSession, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Obrafen.Sdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.obrafen.sdk']/class[@name='ObraFenSession']"
	[global::Android.Runtime.Register ("com/obrafen/sdk/ObraFenSession", DoNotGenerateAcw=true)]
	public class ObraFenSession : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/obrafen/sdk/ObraFenSession", typeof (ObraFenSession));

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

		protected ObraFenSession (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.obrafen.sdk']/class[@name='ObraFenSession']/interface[@name='ObraFenSession.ObraFenSessionListener']"
		[Register ("com/obrafen/sdk/ObraFenSession$ObraFenSessionListener", "", "")]
		public interface IObraFenSessionListener : IJavaObject, IJavaPeerable {

			[Register ("chatSessionClosed", "()V", "")]
			void ChatSessionClosed ();

			[Register ("chatSessionCreated", "()V", "")]
			void ChatSessionCreated ();

			[Register ("chatSessionEnded", "()V", "")]
			void ChatSessionEnded ();

			[Register ("chatSessionStarted", "()V", "")]
			void ChatSessionStarted ();

			[Register ("messageArrived", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Date;)V", "")]
			void MessageArrived (string p0, string p1, global::Java.Util.Date p2);

			[Register ("operatorTyping", "()V", "")]
			void OperatorTyping ();
		}
	}
}
