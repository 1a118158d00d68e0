/*
 * Wraps a Java RPCMethod object that bundles a method name, a string-keyed parameter map and a
 * result listener. The constructor converts the three managed arguments into JNI values and
 * invokes the Java constructor. The three read-only properties call the matching Java getters and
 * convert the returned references back into managed types. Each getter is also registered with a
 * static n_ callback and a lazily created delegate. When Java invokes a getter on an instance of a
 * managed subclass, the call is routed back into the overridden virtual property.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Boldchat.Visitor.Api.Internal;
using Java.Interop;
using Java.Lang;

namespace Com.Boldchat.Visitor.Api.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='RPCMethod']"
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/internal/RPCMethod", DoNotGenerateAcw=true)]
	public partial class RPCMethod : global::Java.Lang.Object {

		/// <summary>
		/// This is the JNI class reference, looked up through the shared _members table.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this binding's own Java class and managed type,
		/// which the runtime compares with an object's actual type when dispatching member calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference instead of creating a new object, and transfer says
		/// whether this wrapper takes over that reference.
		/// </summary>
		protected RPCMethod (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// A per-type cache of the Java class and its member IDs, used by every JNI call below.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/boldchat/visitor/api/internal/RPCMethod", typeof (RPCMethod));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='RPCMethod']/constructor[@name='RPCMethod' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.HashMap&lt;java.lang.String, java.lang.Object&gt;'] and parameter[3][@type='com.boldchat.visitor.api.internal.ResultListener']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/util/HashMap;Lcom/boldchat/visitor/api/internal/ResultListener;)V", "")]
		public unsafe RPCMethod (string? p0, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? p1, global::Com.Boldchat.Visitor.Api.Internal.IResultListener? p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java object already exists, as when a managed subclass is
			// activated from Java, so a second instance must not be created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The dictionary is turned into a local JNI reference so it can be passed as the
			// HashMap parameter.
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// A null listener is passed as a zero handle; otherwise the listener's existing
				// peer handle is used.
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// The signature string must match the Java constructor exactly. Passing the
				// runtime type lets a subclass be created through its own Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/util/HashMap;Lcom/boldchat/visitor/api/internal/ResultListener;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/util/HashMap;Lcom/boldchat/visitor/api/internal/ResultListener;)V", this, __args);
			} finally {
				// The local references created above are released even if construction throws. The
				// listener handle is not deleted, because it belongs to p2.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// The delegate is built on first request and then reused.
		/// </summary>
		static Delegate? cb_getListener;
#pragma warning disable 0169
		static Delegate GetGetListenerHandler ()
		{
			if (cb_getListener == null)
				cb_getListener = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetListener);
			return cb_getListener;
		}

		/// <summary>
		/// Java reaches this entry point when getListener is called on a managed subclass. It looks
		/// up the managed wrapper without taking ownership of the incoming reference, then returns
		/// the virtual Listener value as a new local reference.
		/// </summary>
		static IntPtr n_GetListener (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Internal.RPCMethod __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.RPCMethod> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Listener);
		}
#pragma warning restore 0169

		static Delegate? cb_getMethod;
#pragma warning disable 0169
		static Delegate GetGetMethodHandler ()
		{
			if (cb_getMethod == null)
				cb_getMethod = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMethod);
			return cb_getMethod;
		}

		static IntPtr n_GetMethod (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Internal.RPCMethod __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.RPCMethod> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed string is converted into a new Java string that serves as the return
			// value.
			return JNIEnv.NewString (__this.Method);
		}
#pragma warning restore 0169

		static Delegate? cb_getParams;
#pragma warning disable 0169
		static Delegate GetGetParamsHandler ()
		{
			if (cb_getParams == null)
				cb_getParams = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetParams);
			return cb_getParams;
		}

		static IntPtr n_GetParams (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Visitor.Api.Internal.RPCMethod __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.RPCMethod> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (__this.Params);
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Boldchat.Visitor.Api.Internal.IResultListener? Listener {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='RPCMethod']/method[@name='getListener' and count(parameter)=0]"
			[Register ("getListener", "()Lcom/boldchat/visitor/api/internal/ResultListener;", "GetGetListenerHandler")]
			get {
				try {
					// Calls getListener virtually on the Java object. The returned local reference
					// is handed to GetObject, which takes ownership of it.
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getListener.()Lcom/boldchat/visitor/api/internal/ResultListener;", this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.IResultListener> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public virtual unsafe string? Method {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='RPCMethod']/method[@name='getMethod' and count(parameter)=0]"
			[Register ("getMethod", "()Ljava/lang/String;", "GetGetMethodHandler")]
			get {
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getMethod.()Ljava/lang/String;", this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? Params {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='RPCMethod']/method[@name='getParams' and count(parameter)=0]"
			[Register ("getParams", "()Ljava/util/HashMap;", "GetGetParamsHandler")]
			get {
				try {
					global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getParams.()Ljava/util/HashMap;", this, null);
					// The returned Java map is wrapped as an IDictionary, and TransferLocalRef
					// gives that wrapper ownership of the local reference.
					return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}
}
