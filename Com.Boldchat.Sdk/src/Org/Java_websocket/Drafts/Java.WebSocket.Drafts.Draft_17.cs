/*
 * Exposes the Java class org.java_websocket.drafts.Draft_17, a subclass of Draft_10, to C# code.
 * Every JNI lookup goes through the single static _members table, and the class reference and
 * threshold properties all read from it. The parameterless constructor creates the matching Java
 * object and binds it to this managed wrapper.
 */
using System;
using Android.Runtime;

namespace Org.Java_websocket.Drafts
{
	// Namespace org.java_websocket.drafts

	/// <java-name>
	/// org/java_websocket/drafts/Draft_17
	/// </java-name>
	[global::Android.Runtime.Register ("org/java_websocket/drafts/Draft_17", DoNotGenerateAcw=true)]
	public class Draft_17 : global::Org.Java_websocket.Drafts.Draft_10 {
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("org/java_websocket/drafts/Draft_17", typeof (Draft_17));

		internal static new IntPtr class_ref {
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

		/// <summary>
		/// Wraps an existing Java object; transfer decides whether this wrapper takes ownership of
		/// the given reference.
		/// </summary>
		protected Draft_17 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.java_websocket.drafts']/class[@name='Draft_17']/constructor[@name='Draft_17' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Draft_17 () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java peer is already attached, so no second Java instance is
			// made.
			if (Handle != IntPtr.Zero)
				return;

			try {

				// Passing GetType() lets a managed subclass get an instance of its own Java class,
				// using the no-argument constructor signature.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// The handle must already be set here, because this call runs the Java constructor
				// on that object.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
	}
}
