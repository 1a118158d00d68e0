// Binding type for the SDK's com.boldchat.visitor.api.FormField, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='FormField']"
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/FormField", DoNotGenerateAcw=true)]
	public class FormField : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/FormField", typeof (FormField));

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

		protected FormField (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The field's value as the form will submit it; setting it pre-fills the field shown to
		/// the visitor.
		/// </summary>
		public virtual unsafe string? Value {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='FormField']/method[@name='getValue' and count(parameter)=0]"
			[Register ("getValue", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getValue.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='FormField']/method[@name='setValue' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setValue", "(Ljava/lang/String;)V", "")]
			set {
				const string __id = "setValue.(Ljava/lang/String;)V";
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
	}
}
