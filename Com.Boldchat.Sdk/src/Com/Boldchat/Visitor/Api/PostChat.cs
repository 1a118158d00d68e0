/*
 * Exposes the Java PostChat class, a Form subclass, to C#. It adds no members of its own beyond
 * the peer plumbing: the handle constructor wraps an existing Java object, and the protected
 * three-argument constructor creates a new Java PostChat from an Account, a Chat and a JSON
 * object, passing null arguments as zero handles.
 */
using Android.Runtime;
using Com.Boldchat.Visitor.Api.Json;
using Java.Interop;
using Java.Lang;
using Java.Util;
using System;

namespace Com.Boldchat.Visitor.Api {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='PostChat']"
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/PostChat", DoNotGenerateAcw=true)]
	public class PostChat : global::Com.Boldchat.Visitor.Api.Form {
		/// <summary>
		/// Overriding JniPeerMembers and ThresholdClass with this table makes calls on a PostChat
		/// resolve against the Java PostChat class rather than against Form.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/PostChat", typeof (PostChat));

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

		protected PostChat (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='PostChat']/constructor[@name='PostChat' and count(parameter)=3 and parameter[1][@type='com.boldchat.visitor.api.Account'] and parameter[2][@type='com.boldchat.visitor.api.Chat'] and parameter[3][@type='com.boldchat.visitor.api.json.JSONObject']]"
		[Register (".ctor", "(Lcom/boldchat/visitor/api/Account;Lcom/boldchat/visitor/api/Chat;Lcom/boldchat/visitor/api/json/JSONObject;)V", "")]
		protected unsafe PostChat (global::Com.Boldchat.Visitor.Api.Account? p0, global::Com.Boldchat.Visitor.Api.Chat? p1, global::Com.Boldchat.Visitor.Api.Json.JSONObject? p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creating a Java object when the base constructor has already bound one to this
			// instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// The JNI signature must match the Java constructor exactly, because it is used to
				// find that constructor; GetType() selects a subclass's own Java class when there
				// is one.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/boldchat/visitor/api/Account;Lcom/boldchat/visitor/api/Chat;Lcom/boldchat/visitor/api/json/JSONObject;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/boldchat/visitor/api/Account;Lcom/boldchat/visitor/api/Chat;Lcom/boldchat/visitor/api/json/JSONObject;)V", this, __args);
			} finally {
			}
		}

	}
}
