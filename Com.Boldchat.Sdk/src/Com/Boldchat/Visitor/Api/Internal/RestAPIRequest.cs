/*
 * Wraps a Java request object that is also a java.lang.Runnable, so it can be handed to anything
 * that runs Runnables. The constructor packs an int, an access key, two strings, a string-keyed
 * map and a result listener into JNI arguments, then calls the Java constructor. Run invokes the
 * Java run method. Run is registered with a static n_Run callback, so when Java calls run on an
 * instance of a managed subclass, the call reaches the overridden Run.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Boldchat.Visitor.Api;
using Com.Boldchat.Visitor.Api.Internal;
using Java.Interop;
using Java.Lang;

namespace Com.Boldchat.Visitor.Api.Internal {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='RestAPIRequest']"
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/internal/RestAPIRequest", DoNotGenerateAcw=true)]
	public partial class RestAPIRequest : global::Java.Lang.Object, global::Java.Lang.IRunnable {

		internal new static IntPtr class_ref {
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

		protected RestAPIRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// A per-type cache of the Java class and member IDs, shared by the constructor and Run.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/boldchat/visitor/api/internal/RestAPIRequest", typeof (RestAPIRequest));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='RestAPIRequest']/constructor[@name='RestAPIRequest' and count(parameter)=6 and parameter[1][@type='int'] and parameter[2][@type='com.boldchat.visitor.api.AccessKey'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;'] and parameter[6][@type='com.boldchat.visitor.api.internal.ResultListener']]"
		[Register (".ctor", "(ILcom/boldchat/visitor/api/AccessKey;Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;Lcom/boldchat/visitor/api/internal/ResultListener;)V", "")]
		public unsafe RestAPIRequest (int p0, global::Com.Boldchat.Visitor.Api.AccessKey? p1, string? p2, string? p3, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? p4, global::Com.Boldchat.Visitor.Api.Internal.IResultListener? p5) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already attached, as for an instance created
			// from the Java side.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			// The map is converted to a local JNI reference for the java.util.Map parameter. It is
			// deleted in the finally block together with the two strings.
			IntPtr native_p4 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (p4);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (p0);
				// The access key and the listener are already Java peers, so their existing
				// handles are passed, or zero for null. These handles are not deleted afterwards.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				__args [4] = new JniArgumentValue (native_p4);
				__args [5] = new JniArgumentValue ((p5 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
				// Creation has two phases. StartCreateInstance allocates the Java object and
				// SetHandle binds it to this wrapper; only then does FinishCreateInstance run the
				// Java constructor with the same six arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(ILcom/boldchat/visitor/api/AccessKey;Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;Lcom/boldchat/visitor/api/internal/ResultListener;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ILcom/boldchat/visitor/api/AccessKey;Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;Lcom/boldchat/visitor/api/internal/ResultListener;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				JNIEnv.DeleteLocalRef (native_p4);
			}
		}

		static Delegate? cb_run;
#pragma warning disable 0169
		/// <summary>
		/// The delegate is built on first use and then reused for every later registration request.
		/// </summary>
		static Delegate GetRunHandler ()
		{
			if (cb_run == null)
				cb_run = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Run);
			return cb_run;
		}

		static void n_Run (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed wrapper for the Java object without taking ownership, then calls
			// the virtual Run so that an override runs.
			global::Com.Boldchat.Visitor.Api.Internal.RestAPIRequest __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Internal.RestAPIRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Run ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.internal']/class[@name='RestAPIRequest']/method[@name='run' and count(parameter)=0]"
		[Register ("run", "()V", "GetRunHandler")]
		public virtual unsafe void Run ()
		{
			try {
				// Uses virtual JNI dispatch, so the run method of the object's actual Java class
				// is the one executed.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("run.()V", this, null);
			} finally {
			}
		}

	}
}
