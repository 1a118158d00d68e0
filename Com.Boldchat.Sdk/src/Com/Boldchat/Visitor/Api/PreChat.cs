/*
 * Exposes the Java PreChat class, a Form subclass, to C#, with a handle constructor that wraps
 * existing Java objects and a protected constructor that creates a new Java PreChat from a JSON
 * object.
 */
using Android.Runtime;
using Com.Boldchat.Visitor.Api.Json;
using Java.Interop;
using Java.Lang;
using Java.Util;
using System;

namespace Com.Boldchat.Visitor.Api {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='PreChat']"
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/PreChat", DoNotGenerateAcw=true)]
	public class PreChat : global::Com.Boldchat.Visitor.Api.Form {
		/// <summary>
		/// All the peer overrides below return this table or its class, so member lookups for
		/// PreChat bind to the Java PreChat class instead of the Form base.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/PreChat", typeof (PreChat));

		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected PreChat (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='PreChat']/constructor[@name='PreChat' and count(parameter)=1 and parameter[1][@type='com.boldchat.visitor.api.json.JSONObject']]"
		[Register (".ctor", "(Lcom/boldchat/visitor/api/json/JSONObject;)V", "")]
		protected unsafe PreChat (global::Com.Boldchat.Visitor.Api.Json.JSONObject? p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When the base constructor has already produced a handle, this instance is bound and
			// no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null JSON object is passed to Java as a zero handle, and the Java constructor
				// decides whether that is accepted.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/boldchat/visitor/api/json/JSONObject;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/boldchat/visitor/api/json/JSONObject;)V", this, __args);
			} finally {
			}
		}
	}
}
