/*
 * Wraps a Java UnavailableForm, a subclass of the bound Form type, and adds nothing but
 * construction. One constructor adopts an existing Java reference; the other creates a new Java
 * instance from a JSONObject, passing a null argument as a zero handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api {
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/UnavailableForm", DoNotGenerateAcw=true)]
	public partial class UnavailableForm : global::Com.Boldchat.Visitor.Api.Form {

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// Used when a Java reference already exists; transfer decides whether this wrapper owns
		/// it.
		/// </summary>
		protected UnavailableForm (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		// Metadata.xml XPath constructor reference: bind/Com.Boldchat.Visitor.Api/UnavailableForm[@name='UnavailableForm' and count(parameter)=1 and parameter[1][@type='com.boldchat.visitor.api.json.JSONObject']]"
		[Register (".ctor", "(Lcom/boldchat/visitor/api/json/JSONObject;)V", "")]
		public unsafe UnavailableForm (global::Com.Boldchat.Visitor.Api.Json.JSONObject? p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Stops here if a Java instance is already attached, so that no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Passes the runtime type so that a managed subclass is created with its own Java
				// class; SetHandle takes ownership of the local reference before
				// FinishCreateInstance completes construction.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/boldchat/visitor/api/json/JSONObject;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/boldchat/visitor/api/json/JSONObject;)V", this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath class reference path: bind/Com.Boldchat.Visitor.Api/UnavailableForm
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/UnavailableForm", typeof (UnavailableForm));
	}
}
