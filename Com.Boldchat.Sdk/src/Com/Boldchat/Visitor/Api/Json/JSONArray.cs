/*
 * Wraps a Java JSONArray class so .NET code on Android can use it, and so Java can call back into
 * managed code. Each managed call becomes a JNI call: arguments go into a stack array, the Java
 * member is found through the shared _members table by its name and JNI signature, and any
 * returned reference is wrapped or converted while taking over that local reference. Calls from
 * Java to an overridable method arrive at a static n_ method. That method finds the managed peer,
 * runs the virtual C# method and returns a fresh local reference. Each public constructor creates
 * a Java object only when the peer has no handle yet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api.Json {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']"
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/json/JSONArray", DoNotGenerateAcw=true)]
	public class JSONArray : global::Java.Lang.Object {
		/// <summary>
		/// The one table of class and member lookups for the Java class named here. Every
		/// constructor, property and method in this type goes through it. The strings passed to it
		/// take the form "name.signature". For example, "getInt.(I)I" picks getInt taking an int
		/// and returning an int, while "optInt.(II)I" picks a different Java method even though
		/// both return int.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/json/JSONArray", typeof (JSONArray));

		/// <summary>
		/// Hides the base class_ref with the class handle from the same peer table, so a lookup
		/// through JSONArray.class_ref yields this Java class rather than the base one.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// The handle comes from the table's peer type reference, so it lives as long as
				// _members does; callers must not delete it.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Base Java.Lang.Object code that works through JniPeerMembers picks up this class's table
		/// from this property instead of java.lang.Object's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and the managed type this binding
		/// stands for. The base class compares them with an instance's real type when an object is
		/// a managed subclass of JSONArray.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Must stay in step with the typeof(JSONArray) given to _members, since both describe the
		/// same bound type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference instead of creating a Java object.
		/// GetObject&lt;JSONArray&gt; calls in this file rely on it to build a managed wrapper for
		/// a returned handle that has no peer yet. The transfer value says whether the wrapper
		/// takes over the reference (TransferLocalRef) or leaves it with the caller
		/// (DoNotTransfer).
		/// </summary>
		protected JSONArray (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/constructor[@name='JSONArray' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register (".ctor", "(Ljava/lang/Object;)V", "")]
		public unsafe JSONArray (Java.Lang.Object p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves Handle at zero, so a non-zero value here means the Java object
			// already exists and this peer is being bound to it. Returning early keeps a second
			// Java object from being made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A single argument slot on the stack; it lives until this constructor returns,
				// which outlasts both JNI calls below.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 is sent as a null Java reference. Otherwise the slot borrows p0's
				// existing handle, so p0 keeps ownership and nothing needs releasing afterwards.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// StartCreateInstance takes the JNI signature of the Java constructor and
				// GetType(), so a managed subclass is accounted for. It returns a local reference
				// to the new Java object.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Object;)V", GetType (), __args);
				// The handle is bound before FinishCreateInstance, so any callback from Java while
				// construction completes can find this object through the lookups in the n_
				// methods. TransferLocalRef makes this peer the owner of the local reference.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same signature and argument array used to start
				// it.
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Object;)V", this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/constructor[@name='JSONArray' and count(parameter)=1 and parameter[1][@type='java.util.Collection']]"
		[Register (".ctor", "(Ljava/util/Collection;)V", "")]
		public unsafe JSONArray (ICollection p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the other constructors: a peer that already has a Java object
			// must not create another.
			if (Handle != IntPtr.Zero)
				return;

			// The conversion runs before the try. If it throws, there is no reference to release.
			// Once it succeeds, the finally block below is responsible for the local reference it
			// returns.
			var native_p0 = global::Android.Runtime.JavaCollection.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Unlike the Object constructor, this slot holds a reference that this constructor
				// created itself rather than one borrowed from the caller.
				__args [0] = new JniArgumentValue (native_p0);
				// The collection signature selects the Java constructor taking
				// java.util.Collection. A JavaCollection or a plain .NET collection both reach
				// this path as ICollection.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/Collection;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/Collection;)V", this, __args);
			} finally {
				// Runs on success and on exception alike. Deleting the temporary collection
				// reference here, after FinishCreateInstance has used it, keeps each construction
				// from leaving a local reference behind until the native frame ends.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/constructor[@name='JSONArray' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe JSONArray (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A JSONArray built from a string takes this path only when the Java object does not
			// already exist.
			if (Handle != IntPtr.Zero)
				return;

			// Creates a Java string from p0 as a local reference; the finally block releases it
			// once construction has used it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The slot carries the new Java string's reference, matching the single String
				// parameter in "(Ljava/lang/String;)V".
				__args [0] = new JniArgumentValue (native_p0);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// Releases the Java string whether construction succeeded or threw; the managed
				// string p0 is not affected.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/constructor[@name='JSONArray' and count(parameter)=1 and parameter[1][@type='com.boldchat.visitor.api.json.JSONTokener']]"
		[Register (".ctor", "(Lcom/boldchat/visitor/api/json/JSONTokener;)V", "")]
		public unsafe JSONArray (global::Com.Boldchat.Visitor.Api.Json.JSONTokener p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Overload choice depends on the static type. A JSONTokener argument picks this
			// constructor, but the same object held in a Java.Lang.Object variable picks the
			// "(Ljava/lang/Object;)V" constructor instead.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Borrows the tokener's handle without adding a reference, so nothing is deleted
				// in the finally block.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The signature names the JSONTokener class, so the Java constructor chosen is the
				// one taking that exact type.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/boldchat/visitor/api/json/JSONTokener;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/boldchat/visitor/api/json/JSONTokener;)V", this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/constructor[@name='JSONArray' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe JSONArray () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The parameterless constructor still checks Handle, since a peer being bound to an
			// existing Java object reaches here too.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The signature "()V" takes no arguments, so null replaces the argument array in
				// both the start and the finish call.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate through which Java reaches a managed override of Get. It stays null
		/// until GetGet_IHandler first runs and is reused after that.
		/// </summary>
		static Delegate? cb_get_I;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in Get's Register attribute. The runtime calls it to get the
		/// delegate bound to the Java native method when a managed subclass overrides Get; nothing
		/// in this file calls it directly.
		/// </summary>
		static Delegate GetGet_IHandler ()
		{
			// Creates the wrapper only on the first request. The cast fixes the delegate type to
			// match n_Get_I's parameters and return type, which must agree for the native call to
			// line up.
			if (cb_get_I == null)
				cb_get_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_Get_I);
			return cb_get_I;
		}

		/// <summary>
		/// Entry point when Java code calls get on an object whose managed type overrides Get.
		/// jnienv and native__this come from the Java caller, and the int arrives unchanged as p0.
		/// </summary>
		static IntPtr n_Get_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// DoNotTransfer is used because the Java caller still owns native__this. The
			// null-forgiving operator only quiets nullability analysis and performs no check.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the virtual Get, so a subclass override runs. ToLocalJniHandle then hands the
			// Java caller a new local reference to the result.
			return JNIEnv.ToLocalJniHandle (__this.Get (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='get' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("get", "(I)Ljava/lang/Object;", "GetGet_IHandler")]
		public virtual unsafe global::Java.Lang.Object? Get (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Resolves "get.(I)Ljava/lang/Object;" in the shared table and calls it on this
				// object's handle. The result is a JniObjectReference holding a local reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("get.(I)Ljava/lang/Object;", this, __args);
				// GetObject takes over the local reference through TransferLocalRef and returns a
				// managed object typed as Java.Lang.Object. A zero handle becomes null, which is
				// why the return type is nullable.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for getBoolean(int), filled on first use by GetGetBoolean_IHandler.
		/// </summary>
		static Delegate? cb_getBoolean_I;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by GetBoolean's Register attribute; it is requested only when a managed
		/// override of GetBoolean is registered with Java.
		/// </summary>
		static Delegate GetGetBoolean_IHandler ()
		{
			if (cb_getBoolean_I == null)
				cb_getBoolean_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_GetBoolean_I);
			return cb_getBoolean_I;
		}

		/// <summary>
		/// Java-to-managed path for getBoolean. The bool goes back by value, so unlike the
		/// callbacks that return objects, nothing is turned into a JNI handle.
		/// </summary>
		static bool n_GetBoolean_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetBoolean (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='getBoolean' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getBoolean", "(I)Z", "GetGetBoolean_IHandler")]
		public virtual unsafe bool GetBoolean (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// InvokeVirtualBooleanMethod hands back the Java boolean as a C# bool; no local
				// reference is involved.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("getBoolean.(I)Z", this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for getDouble(int), created lazily like the others.
		/// </summary>
		static Delegate? cb_getDouble_I;
#pragma warning disable 0169
		static Delegate GetGetDouble_IHandler ()
		{
			if (cb_getDouble_I == null)
				cb_getDouble_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_D) n_GetDouble_I);
			return cb_getDouble_I;
		}

		/// <summary>
		/// The double result crosses back to Java by value with no conversion.
		/// </summary>
		static double n_GetDouble_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetDouble (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='getDouble' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getDouble", "(I)D", "GetGetDouble_IHandler")]
		public virtual unsafe double GetDouble (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// The D at the end of "getDouble.(I)D" is the double return. The signature letter
				// must agree with the Invoke method chosen, here InvokeVirtualDoubleMethod.
				var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod ("getDouble.(I)D", this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for getInt(int).
		/// </summary>
		static Delegate? cb_getInt_I;
#pragma warning disable 0169
		static Delegate GetGetInt_IHandler ()
		{
			if (cb_getInt_I == null)
				cb_getInt_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_GetInt_I);
			return cb_getInt_I;
		}

		/// <summary>
		/// Forwards to the virtual GetInt, so a subclass override answers Java's call.
		/// </summary>
		static int n_GetInt_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetInt (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='getInt' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getInt", "(I)I", "GetGetInt_IHandler")]
		public virtual unsafe int GetInt (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// For example, GetInt(0) puts 0 in the slot, calls "getInt.(I)I", and returns the
				// Java int as a C# int unchanged.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getInt.(I)I", this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for getJSONArray(int).
		/// </summary>
		static Delegate? cb_getJSONArray_I;
#pragma warning disable 0169
		static Delegate GetGetJSONArray_IHandler ()
		{
			if (cb_getJSONArray_I == null)
				cb_getJSONArray_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetJSONArray_I);
			return cb_getJSONArray_I;
		}

		static IntPtr n_GetJSONArray_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The result is a JSONArray wrapper. ToLocalJniHandle gives Java a new local reference
			// to the same Java object and leaves the wrapper's own reference as it was.
			return JNIEnv.ToLocalJniHandle (__this.GetJSONArray (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='getJSONArray' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getJSONArray", "(I)Lcom/boldchat/visitor/api/json/JSONArray;", "GetGetJSONArray_IHandler")]
		public virtual unsafe global::Com.Boldchat.Visitor.Api.Json.JSONArray? GetJSONArray (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Only the return type in this signature differs from get's; the name and the
				// return class together select the Java method.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getJSONArray.(I)Lcom/boldchat/visitor/api/json/JSONArray;", this, __args);
				// GetObject<JSONArray> returns the existing managed peer if one is registered for
				// that Java object. Otherwise it builds one through the protected (IntPtr,
				// JniHandleOwnership) constructor above.
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for getJSONObject(int).
		/// </summary>
		static Delegate? cb_getJSONObject_I;
#pragma warning disable 0169
		static Delegate GetGetJSONObject_IHandler ()
		{
			if (cb_getJSONObject_I == null)
				cb_getJSONObject_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetJSONObject_I);
			return cb_getJSONObject_I;
		}

		static IntPtr n_GetJSONObject_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed JSONObject returned by the override is passed to Java as a new local
			// reference.
			return JNIEnv.ToLocalJniHandle (__this.GetJSONObject (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='getJSONObject' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getJSONObject", "(I)Lcom/boldchat/visitor/api/json/JSONObject;", "GetGetJSONObject_IHandler")]
		public virtual unsafe global::Com.Boldchat.Visitor.Api.Json.JSONObject? GetJSONObject (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getJSONObject.(I)Lcom/boldchat/visitor/api/json/JSONObject;", this, __args);
				// The result is wrapped as the JSONObject binding in the same namespace. A zero
				// handle gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for getLong(int).
		/// </summary>
		static Delegate? cb_getLong_I;
#pragma warning disable 0169
		static Delegate GetGetLong_IHandler ()
		{
			if (cb_getLong_I == null)
				cb_getLong_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_J) n_GetLong_I);
			return cb_getLong_I;
		}

		static long n_GetLong_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The long result is returned by value, so nothing needs converting or releasing.
			return __this.GetLong (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='getLong' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getLong", "(I)J", "GetGetLong_IHandler")]
		public virtual unsafe long GetLong (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// In "(I)J", J is the JNI code for long, so the call goes through
				// InvokeVirtualInt64Method and yields a C# long.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method ("getLong.(I)J", this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for getString(int).
		/// </summary>
		static Delegate? cb_getString_I;
#pragma warning disable 0169
		static Delegate GetGetString_IHandler ()
		{
			if (cb_getString_I == null)
				cb_getString_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetString_I);
			return cb_getString_I;
		}

		static IntPtr n_GetString_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString turns the override's managed string into a new local Java string reference
			// for the caller.
			return JNIEnv.NewString (__this.GetString (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='getString' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getString", "(I)Ljava/lang/String;", "GetGetString_IHandler")]
		public virtual unsafe string? GetString (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Java strings come back as object references, so this uses the object invoker
				// rather than a primitive one.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getString.(I)Ljava/lang/String;", this, __args);
				// JNIEnv.GetString reads the Java string into a managed string. With
				// TransferLocalRef it also deletes the local reference, so nothing else needs
				// releasing here.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for isNull(int).
		/// </summary>
		static Delegate? cb_isNull_I;
#pragma warning disable 0169
		static Delegate GetIsNull_IHandler ()
		{
			if (cb_isNull_I == null)
				cb_isNull_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_IsNull_I);
			return cb_isNull_I;
		}

		static bool n_IsNull_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards to the virtual IsNull and returns its bool to Java directly.
			return __this.IsNull (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='isNull' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("isNull", "(I)Z", "GetIsNull_IHandler")]
		public virtual unsafe bool IsNull (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Calls "isNull.(I)Z". Z is the JNI code for boolean, so the boolean invoker is
				// used.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isNull.(I)Z", this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for join(String), the only method here whose argument and result are both
		/// strings.
		/// </summary>
		static Delegate? cb_join_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetJoin_Ljava_lang_String_Handler ()
		{
			if (cb_join_Ljava_lang_String_ == null)
				cb_join_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Join_Ljava_lang_String_);
			return cb_join_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for join. native_p0 is a Java string reference owned by the Java
		/// caller.
		/// </summary>
		static IntPtr n_Join_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The string is read with DoNotTransfer, leaving the caller's reference alone. The
			// null-forgiving operator does not check for a null Java string.
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// The override's result becomes a new Java string reference, which the Java caller
			// receives as its return value.
			IntPtr __ret = JNIEnv.NewString (__this.Join (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='join' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("join", "(Ljava/lang/String;)Ljava/lang/String;", "GetJoin_Ljava_lang_String_Handler")]
		public virtual unsafe string? Join (string? p0)
		{
			// This method creates the argument reference itself, so unlike the int-only methods
			// its finally block has cleanup to do.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("join.(Ljava/lang/String;)Ljava/lang/String;", this, __args);
				// Converts the returned Java string and frees its local reference in one step.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the argument string's reference after the call, on success or failure.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for length().
		/// </summary>
		static Delegate? cb_length;
#pragma warning disable 0169
		static Delegate GetLengthHandler ()
		{
			if (cb_length == null)
				cb_length = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_Length);
			return cb_length;
		}

		/// <summary>
		/// No argument besides the peer itself; the int result goes straight back to Java.
		/// </summary>
		static int n_Length (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Length ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='length' and count(parameter)=0]"
		[Register ("length", "()I", "GetLengthHandler")]
		public virtual unsafe int Length ()
		{
			try {
				// "length.()I" has no parameters, so null stands in for the argument array, as in
				// the parameterless constructor.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("length.()I", this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for opt(int).
		/// </summary>
		static Delegate? cb_opt_I;
#pragma warning disable 0169
		static Delegate GetOpt_IHandler ()
		{
			if (cb_opt_I == null)
				cb_opt_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_Opt_I);
			return cb_opt_I;
		}

		static IntPtr n_Opt_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Same shape as the get callback. The different names keep their cache keys apart:
			// "opt.(I)Ljava/lang/Object;" and "get.(I)Ljava/lang/Object;".
			return JNIEnv.ToLocalJniHandle (__this.Opt (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='opt' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("opt", "(I)Ljava/lang/Object;", "GetOpt_IHandler")]
		public virtual unsafe global::Java.Lang.Object? Opt (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("opt.(I)Ljava/lang/Object;", this, __args);
				// The result is wrapped as a Java.Lang.Object, with the local reference handed to
				// the wrapper. A zero handle becomes null.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the one-argument optBoolean.
		/// </summary>
		static Delegate? cb_optBoolean_I;
#pragma warning disable 0169
		static Delegate GetOptBoolean_IHandler ()
		{
			if (cb_optBoolean_I == null)
				cb_optBoolean_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_OptBoolean_I);
			return cb_optBoolean_I;
		}

		static bool n_OptBoolean_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Routes to OptBoolean(int). The two-argument overload has its own callback,
			// n_OptBoolean_IZ.
			return __this.OptBoolean (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='optBoolean' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("optBoolean", "(I)Z", "GetOptBoolean_IHandler")]
		public virtual unsafe bool OptBoolean (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// "(I)Z" selects the overload with only an int parameter.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("optBoolean.(I)Z", this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for optBoolean(int, boolean). It is registered separately, so a subclass
		/// that overrides only one OptBoolean overload gets a callback for that overload alone.
		/// </summary>
		static Delegate? cb_optBoolean_IZ;
#pragma warning disable 0169
		static Delegate GetOptBoolean_IZHandler ()
		{
			if (cb_optBoolean_IZ == null)
				cb_optBoolean_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_Z) n_OptBoolean_IZ);
			return cb_optBoolean_IZ;
		}

		static bool n_OptBoolean_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Passes both values through to the two-argument virtual overload.
			return __this.OptBoolean (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='optBoolean' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("optBoolean", "(IZ)Z", "GetOptBoolean_IZHandler")]
		public virtual unsafe bool OptBoolean (int p0, bool p1)
		{
			try {
				// Two slots, filled in the order the signature "(IZ)Z" lists its parameters. For
				// example, OptBoolean(4, true) gives slot 0 the int 4 and slot 1 the bool true.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("optBoolean.(IZ)Z", this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the one-argument optDouble.
		/// </summary>
		static Delegate? cb_optDouble_I;
#pragma warning disable 0169
		static Delegate GetOptDouble_IHandler ()
		{
			if (cb_optDouble_I == null)
				cb_optDouble_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_D) n_OptDouble_I);
			return cb_optDouble_I;
		}

		static double n_OptDouble_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the double from the single-argument overload by value.
			return __this.OptDouble (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='optDouble' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("optDouble", "(I)D", "GetOptDouble_IHandler")]
		public virtual unsafe double OptDouble (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// "(I)D" selects the one-argument Java optDouble.
				var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod ("optDouble.(I)D", this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for optDouble(int, double).
		/// </summary>
		static Delegate? cb_optDouble_ID;
#pragma warning disable 0169
		static Delegate GetOptDouble_IDHandler ()
		{
			if (cb_optDouble_ID == null)
				cb_optDouble_ID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPID_D) n_OptDouble_ID);
			return cb_optDouble_ID;
		}

		static double n_OptDouble_ID (IntPtr jnienv, IntPtr native__this, int p0, double p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Both the int and the double come from Java by value and go to the two-argument
			// overload.
			return __this.OptDouble (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='optDouble' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='double']]"
		[Register ("optDouble", "(ID)D", "GetOptDouble_IDHandler")]
		public virtual unsafe double OptDouble (int p0, double p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod ("optDouble.(ID)D", this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the one-argument optInt.
		/// </summary>
		static Delegate? cb_optInt_I;
#pragma warning disable 0169
		static Delegate GetOptInt_IHandler ()
		{
			if (cb_optInt_I == null)
				cb_optInt_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_OptInt_I);
			return cb_optInt_I;
		}

		static int n_OptInt_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards only the int, so this reaches OptInt(int) and not the two-argument
			// overload.
			return __this.OptInt (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='optInt' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("optInt", "(I)I", "GetOptInt_IHandler")]
		public virtual unsafe int OptInt (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// OptInt(3) binds here through "(I)I", while OptInt(3, -1) binds to the overload
				// below through "(II)I".
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("optInt.(I)I", this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for optInt(int, int).
		/// </summary>
		static Delegate? cb_optInt_II;
#pragma warning disable 0169
		static Delegate GetOptInt_IIHandler ()
		{
			if (cb_optInt_II == null)
				cb_optInt_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_I) n_OptInt_II);
			return cb_optInt_II;
		}

		static int n_OptInt_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Both ints pass straight through to the two-argument overload.
			return __this.OptInt (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='optInt' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("optInt", "(II)I", "GetOptInt_IIHandler")]
		public virtual unsafe int OptInt (int p0, int p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Slot order must match "(II)I". Swapping the two slots would send the values in
				// the wrong order to the Java method.
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("optInt.(II)I", this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for optJSONArray(int).
		/// </summary>
		static Delegate? cb_optJSONArray_I;
#pragma warning disable 0169
		static Delegate GetOptJSONArray_IHandler ()
		{
			if (cb_optJSONArray_I == null)
				cb_optJSONArray_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_OptJSONArray_I);
			return cb_optJSONArray_I;
		}

		static IntPtr n_OptJSONArray_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Turns the override's JSONArray into a new local reference for Java.
			return JNIEnv.ToLocalJniHandle (__this.OptJSONArray (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='optJSONArray' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("optJSONArray", "(I)Lcom/boldchat/visitor/api/json/JSONArray;", "GetOptJSONArray_IHandler")]
		public virtual unsafe global::Com.Boldchat.Visitor.Api.Json.JSONArray? OptJSONArray (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("optJSONArray.(I)Lcom/boldchat/visitor/api/json/JSONArray;", this, __args);
				// Wrapped as JSONArray. A zero handle from Java gives null, which the nullable
				// return type allows.
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for optJSONObject(int).
		/// </summary>
		static Delegate? cb_optJSONObject_I;
#pragma warning disable 0169
		static Delegate GetOptJSONObject_IHandler ()
		{
			if (cb_optJSONObject_I == null)
				cb_optJSONObject_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_OptJSONObject_I);
			return cb_optJSONObject_I;
		}

		static IntPtr n_OptJSONObject_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a fresh local reference to the override's JSONObject.
			return JNIEnv.ToLocalJniHandle (__this.OptJSONObject (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='optJSONObject' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("optJSONObject", "(I)Lcom/boldchat/visitor/api/json/JSONObject;", "GetOptJSONObject_IHandler")]
		public virtual unsafe global::Com.Boldchat.Visitor.Api.Json.JSONObject? OptJSONObject (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("optJSONObject.(I)Lcom/boldchat/visitor/api/json/JSONObject;", this, __args);
				// Same wrapping as GetJSONObject, but for the Java method named optJSONObject.
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the one-argument optLong.
		/// </summary>
		static Delegate? cb_optLong_I;
#pragma warning disable 0169
		static Delegate GetOptLong_IHandler ()
		{
			if (cb_optLong_I == null)
				cb_optLong_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_J) n_OptLong_I);
			return cb_optLong_I;
		}

		static long n_OptLong_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The long travels back by value.
			return __this.OptLong (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='optLong' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("optLong", "(I)J", "GetOptLong_IHandler")]
		public virtual unsafe long OptLong (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// "(I)J" selects the one-argument Java optLong.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method ("optLong.(I)J", this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for optLong(int, long).
		/// </summary>
		static Delegate? cb_optLong_IJ;
#pragma warning disable 0169
		static Delegate GetOptLong_IJHandler ()
		{
			if (cb_optLong_IJ == null)
				cb_optLong_IJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIJ_J) n_OptLong_IJ);
			return cb_optLong_IJ;
		}

		static long n_OptLong_IJ (IntPtr jnienv, IntPtr native__this, int p0, long p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards the int and the long to the two-argument overload.
			return __this.OptLong (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='optLong' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='long']]"
		[Register ("optLong", "(IJ)J", "GetOptLong_IJHandler")]
		public virtual unsafe long OptLong (int p0, long p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// For example, OptLong(1, 10) picks this overload because 10 converts implicitly
				// to long. Slot 1 then holds the long 10 for "(IJ)J".
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method ("optLong.(IJ)J", this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the one-argument optString.
		/// </summary>
		static Delegate? cb_optString_I;
#pragma warning disable 0169
		static Delegate GetOptString_IHandler ()
		{
			if (cb_optString_I == null)
				cb_optString_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_OptString_I);
			return cb_optString_I;
		}

		static IntPtr n_OptString_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override's string becomes a new Java string reference for the caller.
			return JNIEnv.NewString (__this.OptString (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='optString' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("optString", "(I)Ljava/lang/String;", "GetOptString_IHandler")]
		public virtual unsafe string? OptString (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("optString.(I)Ljava/lang/String;", this, __args);
				// Reads the result into a managed string and releases its local reference through
				// TransferLocalRef.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for optString(int, String).
		/// </summary>
		static Delegate? cb_optString_ILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOptString_ILjava_lang_String_Handler ()
		{
			if (cb_optString_ILjava_lang_String_ == null)
				cb_optString_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_L) n_OptString_ILjava_lang_String_);
			return cb_optString_ILjava_lang_String_;
		}

		static IntPtr n_OptString_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The string argument is read without taking ownership; the Java caller keeps its
			// reference.
			var p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!;
			// Passes the int and the managed string to the two-argument overload, then converts
			// its result into a new Java string.
			IntPtr __ret = JNIEnv.NewString (__this.OptString (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='optString' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("optString", "(ILjava/lang/String;)Ljava/lang/String;", "GetOptString_ILjava_lang_String_Handler")]
		public virtual unsafe string? OptString (int p0, string? p1)
		{
			// Created before the try; the finally block below releases it.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				// Slot 1 holds the Java string created above, after the int in slot 0, as
				// "(ILjava/lang/String;)" requires.
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("optString.(ILjava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the argument string's reference whether the call returned or threw.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}


		/// <summary>
		/// Delegate cache for put(boolean). All Put overloads in this file return a JSONArray.
		/// </summary>
		static Delegate? cb_put_Z;
#pragma warning disable 0169
		static Delegate GetPut_ZHandler ()
		{
			if (cb_put_Z == null)
				cb_put_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_Put_Z);
			return cb_put_Z;
		}

		static IntPtr n_Put_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle gives the Java caller a new local reference to the JSONArray the
			// override returned.
			return JNIEnv.ToLocalJniHandle (__this.Put (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='put' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("put", "(Z)Lcom/boldchat/visitor/api/json/JSONArray;", "GetPut_ZHandler")]
		public virtual unsafe global::Com.Boldchat.Visitor.Api.Json.JSONArray? Put (bool p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("put.(Z)Lcom/boldchat/visitor/api/json/JSONArray;", this, __args);
				// When the returned reference points to this same Java object, GetObject yields
				// this existing peer rather than a new wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}


		/// <summary>
		/// Delegate cache for put(double).
		/// </summary>
		static Delegate? cb_put_D;
#pragma warning disable 0169
		static Delegate GetPut_DHandler ()
		{
			if (cb_put_D == null)
				cb_put_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_L) n_Put_D);
			return cb_put_D;
		}

		static IntPtr n_Put_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The double arrives by value and is passed to Put(double).
			return JNIEnv.ToLocalJniHandle (__this.Put (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='put' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register ("put", "(D)Lcom/boldchat/visitor/api/json/JSONArray;", "GetPut_DHandler")]
		public virtual unsafe global::Com.Boldchat.Visitor.Api.Json.JSONArray? Put (double p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Put(1.5) binds here through "(D)". A float such as 2.5f also lands here, since
				// float widens implicitly to double and no float overload exists.
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("put.(D)Lcom/boldchat/visitor/api/json/JSONArray;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}


		/// <summary>
		/// Delegate cache for put(int).
		/// </summary>
		static Delegate? cb_put_I;
#pragma warning disable 0169
		static Delegate GetPut_IHandler ()
		{
			if (cb_put_I == null)
				cb_put_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_Put_I);
			return cb_put_I;
		}

		static IntPtr n_Put_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The int is forwarded to Put(int) and the resulting array is returned as a local
			// reference.
			return JNIEnv.ToLocalJniHandle (__this.Put (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='put' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("put", "(I)Lcom/boldchat/visitor/api/json/JSONArray;", "GetPut_IHandler")]
		public virtual unsafe global::Com.Boldchat.Visitor.Api.Json.JSONArray? Put (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Put(7) binds here rather than to the long or double overload, because int is an
				// exact match for an int literal.
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("put.(I)Lcom/boldchat/visitor/api/json/JSONArray;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for put(int, boolean).
		/// </summary>
		static Delegate? cb_put_IZ;
#pragma warning disable 0169
		static Delegate GetPut_IZHandler ()
		{
			if (cb_put_IZ == null)
				cb_put_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIZ_L) n_Put_IZ);
			return cb_put_IZ;
		}

		static IntPtr n_Put_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards both values to the two-argument Put(int, bool).
			return JNIEnv.ToLocalJniHandle (__this.Put (p0, p1));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='put' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
		[Register ("put", "(IZ)Lcom/boldchat/visitor/api/json/JSONArray;", "GetPut_IZHandler")]
		public virtual unsafe global::Com.Boldchat.Visitor.Api.Json.JSONArray? Put (int p0, bool p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// For Put(0, true), slot 0 gets 0 and slot 1 gets true, matching "(IZ)".
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("put.(IZ)Lcom/boldchat/visitor/api/json/JSONArray;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for put(int, double).
		/// </summary>
		static Delegate? cb_put_ID;
#pragma warning disable 0169
		static Delegate GetPut_IDHandler ()
		{
			if (cb_put_ID == null)
				cb_put_ID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPID_L) n_Put_ID);
			return cb_put_ID;
		}

		static IntPtr n_Put_ID (IntPtr jnienv, IntPtr native__this, int p0, double p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The int and the double pass through by value.
			return JNIEnv.ToLocalJniHandle (__this.Put (p0, p1));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='put' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='double']]"
		[Register ("put", "(ID)Lcom/boldchat/visitor/api/json/JSONArray;", "GetPut_IDHandler")]
		public virtual unsafe global::Com.Boldchat.Visitor.Api.Json.JSONArray? Put (int p0, double p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Put(2, 3.5) fills the slots as int then double for "(ID)".
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("put.(ID)Lcom/boldchat/visitor/api/json/JSONArray;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for put(int, int).
		/// </summary>
		static Delegate? cb_put_II;
#pragma warning disable 0169
		static Delegate GetPut_IIHandler ()
		{
			if (cb_put_II == null)
				cb_put_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_L) n_Put_II);
			return cb_put_II;
		}

		static IntPtr n_Put_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Both ints pass through to Put(int, int).
			return JNIEnv.ToLocalJniHandle (__this.Put (p0, p1));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='put' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("put", "(II)Lcom/boldchat/visitor/api/json/JSONArray;", "GetPut_IIHandler")]
		public virtual unsafe global::Com.Boldchat.Visitor.Api.Json.JSONArray? Put (int p0, int p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				// Put(1, 2) binds here, while Put(1, 2L) binds to the (int, long) overload because
				// of the long literal.
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("put.(II)Lcom/boldchat/visitor/api/json/JSONArray;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for put(int, Object).
		/// </summary>
		static Delegate? cb_put_ILjava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetPut_ILjava_lang_Object_Handler ()
		{
			if (cb_put_ILjava_lang_Object_ == null)
				cb_put_ILjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_L) n_Put_ILjava_lang_Object_);
			return cb_put_ILjava_lang_Object_;
		}

		static IntPtr n_Put_ILjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java object argument as a Java.Lang.Object without taking its reference,
			// since the Java caller still owns it.
			var p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			// The override's JSONArray result is returned to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Put (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='put' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.Object']]"
		[Register ("put", "(ILjava/lang/Object;)Lcom/boldchat/visitor/api/json/JSONArray;", "GetPut_ILjava_lang_Object_Handler")]
		public virtual unsafe global::Com.Boldchat.Visitor.Api.Json.JSONArray? Put (int p0, global::Java.Lang.Object? p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				// A null p1 becomes a null Java reference. Otherwise the slot borrows p1's handle,
				// so nothing is released afterwards.
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("put.(ILjava/lang/Object;)Lcom/boldchat/visitor/api/json/JSONArray;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for put(int, Collection).
		/// </summary>
		static Delegate? cb_put_ILjava_util_Collection_;
#pragma warning disable 0169
		static Delegate GetPut_ILjava_util_Collection_Handler ()
		{
			if (cb_put_ILjava_util_Collection_ == null)
				cb_put_ILjava_util_Collection_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_L) n_Put_ILjava_util_Collection_);
			return cb_put_ILjava_util_Collection_;
		}

		static IntPtr n_Put_ILjava_util_Collection_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// JavaCollection.FromJniHandle presents the Java collection as an ICollection, leaving
			// the reference with the Java caller.
			var p1 = global::Android.Runtime.JavaCollection.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer)!;
			// The override receives that ICollection, and its result goes back to Java as a local
			// reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Put (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='put' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.util.Collection']]"
		[Register ("put", "(ILjava/util/Collection;)Lcom/boldchat/visitor/api/json/JSONArray;", "GetPut_ILjava_util_Collection_Handler")]
		public virtual unsafe global::Com.Boldchat.Visitor.Api.Json.JSONArray? Put (int p0, ICollection? p1)
		{
			// Produces a local reference to a Java collection for p1 before the try, so the
			// finally block owns it once the conversion succeeds.
			var native_p1 = global::Android.Runtime.JavaCollection.ToLocalJniHandle (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("put.(ILjava/util/Collection;)Lcom/boldchat/visitor/api/json/JSONArray;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the collection reference after the call, on every exit path.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Delegate cache for put(int, Map).
		/// </summary>
		static Delegate? cb_put_ILjava_util_Map_;
#pragma warning disable 0169
		static Delegate GetPut_ILjava_util_Map_Handler ()
		{
			if (cb_put_ILjava_util_Map_ == null)
				cb_put_ILjava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_L) n_Put_ILjava_util_Map_);
			return cb_put_ILjava_util_Map_;
		}

		static IntPtr n_Put_ILjava_util_Map_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// JavaDictionary.FromJniHandle presents the Java map as an IDictionary without taking
			// ownership.
			var p1 = global::Android.Runtime.JavaDictionary.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer)!;
			// Forwards to Put(int, IDictionary) and returns its array as a local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Put (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='put' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.util.Map']]"
		[Register ("put", "(ILjava/util/Map;)Lcom/boldchat/visitor/api/json/JSONArray;", "GetPut_ILjava_util_Map_Handler")]
		public virtual unsafe global::Com.Boldchat.Visitor.Api.Json.JSONArray? Put (int p0, IDictionary? p1)
		{
			// Converts p1 into a local reference to a Java map; the finally block releases it.
			var native_p1 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("put.(ILjava/util/Map;)Lcom/boldchat/visitor/api/json/JSONArray;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the map reference whether the call completed or threw.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Delegate cache for put(int, long).
		/// </summary>
		static Delegate? cb_put_IJ;
#pragma warning disable 0169
		static Delegate GetPut_IJHandler ()
		{
			if (cb_put_IJ == null)
				cb_put_IJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIJ_L) n_Put_IJ);
			return cb_put_IJ;
		}

		static IntPtr n_Put_IJ (IntPtr jnienv, IntPtr native__this, int p0, long p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The int and the long pass through by value.
			return JNIEnv.ToLocalJniHandle (__this.Put (p0, p1));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='put' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='long']]"
		[Register ("put", "(IJ)Lcom/boldchat/visitor/api/json/JSONArray;", "GetPut_IJHandler")]
		public virtual unsafe global::Com.Boldchat.Visitor.Api.Json.JSONArray? Put (int p0, long p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				// Slot 1 holds a long, matching the J in "(IJ)". Put(1, 5L) reaches this overload.
				__args [1] = new JniArgumentValue (p1);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("put.(IJ)Lcom/boldchat/visitor/api/json/JSONArray;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for put(Object).
		/// </summary>
		static Delegate? cb_put_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetPut_Ljava_lang_Object_Handler ()
		{
			if (cb_put_Ljava_lang_Object_ == null)
				cb_put_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Put_Ljava_lang_Object_);
			return cb_put_Ljava_lang_Object_;
		}

		static IntPtr n_Put_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the argument without ownership; the Java caller keeps its reference.
			var p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// Forwards the wrapped object to the virtual Put(Java.Lang.Object) and returns the
			// result as a local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Put (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='put' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("put", "(Ljava/lang/Object;)Lcom/boldchat/visitor/api/json/JSONArray;", "GetPut_Ljava_lang_Object_Handler")]
		public virtual unsafe global::Com.Boldchat.Visitor.Api.Json.JSONArray? Put (global::Java.Lang.Object? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A bare null literal matches this overload, Put(ICollection) and Put(IDictionary)
				// equally well, so it does not compile without a cast. For example,
				// Put((Java.Lang.Object?)null) binds here and sends a null reference.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("put.(Ljava/lang/Object;)Lcom/boldchat/visitor/api/json/JSONArray;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for put(Collection).
		/// </summary>
		static Delegate? cb_put_Ljava_util_Collection_;
#pragma warning disable 0169
		static Delegate GetPut_Ljava_util_Collection_Handler ()
		{
			if (cb_put_Ljava_util_Collection_ == null)
				cb_put_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Put_Ljava_util_Collection_);
			return cb_put_Ljava_util_Collection_;
		}

		static IntPtr n_Put_Ljava_util_Collection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Presents the Java collection argument as an ICollection while leaving ownership with
			// the caller.
			var p0 = global::Android.Runtime.JavaCollection.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Put (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='put' and count(parameter)=1 and parameter[1][@type='java.util.Collection']]"
		[Register ("put", "(Ljava/util/Collection;)Lcom/boldchat/visitor/api/json/JSONArray;", "GetPut_Ljava_util_Collection_Handler")]
		public virtual unsafe global::Com.Boldchat.Visitor.Api.Json.JSONArray? Put (ICollection? p0)
		{
			// Converts p0 into a local reference to a Java collection; the finally block releases
			// it.
			var native_p0 = global::Android.Runtime.JavaCollection.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("put.(Ljava/util/Collection;)Lcom/boldchat/visitor/api/json/JSONArray;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the temporary collection reference on both success and exception.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for put(Map).
		/// </summary>
		static Delegate? cb_put_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetPut_Ljava_util_Map_Handler ()
		{
			if (cb_put_Ljava_util_Map_ == null)
				cb_put_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Put_Ljava_util_Map_);
			return cb_put_Ljava_util_Map_;
		}

		static IntPtr n_Put_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Presents the Java map argument as an IDictionary without taking its reference.
			var p0 = global::Android.Runtime.JavaDictionary.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Put (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='put' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		[Register ("put", "(Ljava/util/Map;)Lcom/boldchat/visitor/api/json/JSONArray;", "GetPut_Ljava_util_Map_Handler")]
		public virtual unsafe global::Com.Boldchat.Visitor.Api.Json.JSONArray? Put (IDictionary? p0)
		{
			// Converts p0 into a local reference to a Java map before the try, so the cleanup
			// below always has a matching reference.
			var native_p0 = global::Android.Runtime.JavaDictionary.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("put.(Ljava/util/Map;)Lcom/boldchat/visitor/api/json/JSONArray;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the map reference after the call, on every exit path.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for put(long).
		/// </summary>
		static Delegate? cb_put_J;
#pragma warning disable 0169
		static Delegate GetPut_JHandler ()
		{
			if (cb_put_J == null)
				cb_put_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_L) n_Put_J);
			return cb_put_J;
		}

		static IntPtr n_Put_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The long arrives by value and goes to Put(long).
			return JNIEnv.ToLocalJniHandle (__this.Put (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='put' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("put", "(J)Lcom/boldchat/visitor/api/json/JSONArray;", "GetPut_JHandler")]
		public virtual unsafe global::Com.Boldchat.Visitor.Api.Json.JSONArray? Put (long p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Put(7L) binds here through "(J)", while Put(7) goes to the int overload.
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("put.(J)Lcom/boldchat/visitor/api/json/JSONArray;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for remove(int).
		/// </summary>
		static Delegate? cb_remove_I;
#pragma warning disable 0169
		static Delegate GetRemove_IHandler ()
		{
			if (cb_remove_I == null)
				cb_remove_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_Remove_I);
			return cb_remove_I;
		}

		static IntPtr n_Remove_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The object the override returns is handed back to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.Remove (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='remove' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("remove", "(I)Ljava/lang/Object;", "GetRemove_IHandler")]
		public virtual unsafe global::Java.Lang.Object? Remove (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Same signature shape as get and opt, with a different name, so each has its own
				// cache entry.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("remove.(I)Ljava/lang/Object;", this, __args);
				// The result is wrapped as a Java.Lang.Object. A zero handle gives null.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for toJSONObject(JSONArray).
		/// </summary>
		static Delegate? cb_toJSONObject_Lcom_boldchat_visitor_api_json_JSONArray_;
#pragma warning disable 0169
		static Delegate GetToJSONObject_Lcom_boldchat_visitor_api_json_JSONArray_Handler ()
		{
			if (cb_toJSONObject_Lcom_boldchat_visitor_api_json_JSONArray_ == null)
				cb_toJSONObject_Lcom_boldchat_visitor_api_json_JSONArray_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ToJSONObject_Lcom_boldchat_visitor_api_json_JSONArray_);
			return cb_toJSONObject_Lcom_boldchat_visitor_api_json_JSONArray_;
		}

		static IntPtr n_ToJSONObject_Lcom_boldchat_visitor_api_json_JSONArray_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The JSONArray argument is wrapped with DoNotTransfer. If it already has a managed
			// peer, that peer is returned instead of a new one.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// Calls the virtual ToJSONObject with the wrapped array and returns the JSONObject as
			// a local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.ToJSONObject (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='toJSONObject' and count(parameter)=1 and parameter[1][@type='com.boldchat.visitor.api.json.JSONArray']]"
		[Register ("toJSONObject", "(Lcom/boldchat/visitor/api/json/JSONArray;)Lcom/boldchat/visitor/api/json/JSONObject;", "GetToJSONObject_Lcom_boldchat_visitor_api_json_JSONArray_Handler")]
		public virtual unsafe global::Com.Boldchat.Visitor.Api.Json.JSONObject? ToJSONObject (global::Com.Boldchat.Visitor.Api.Json.JSONArray? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 is sent as a null reference. Otherwise the slot borrows p0's handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("toJSONObject.(Lcom/boldchat/visitor/api/json/JSONArray;)Lcom/boldchat/visitor/api/json/JSONObject;", this, __args);
				// The result is wrapped as JSONObject, taking over the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for toString(int).
		/// </summary>
		static Delegate? cb_toString_I;
#pragma warning disable 0169
		static Delegate GetToString_IHandler ()
		{
			if (cb_toString_I == null)
				cb_toString_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_ToString_I);
			return cb_toString_I;
		}

		static IntPtr n_ToString_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java receives the override's string as a new Java string reference.
			return JNIEnv.NewString (__this.ToString (p0));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='toString' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("toString", "(I)Ljava/lang/String;", "GetToString_IHandler")]
		public virtual unsafe string? ToString (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// This overload takes an int, so it is separate from the parameterless ToString
				// inherited from Java.Lang.Object. Calling ToString() does not come here.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("toString.(I)Ljava/lang/String;", this, __args);
				// Converts the Java string and releases its local reference in one call.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for write(Writer).
		/// </summary>
		static Delegate? cb_write_Ljava_io_Writer_;
#pragma warning disable 0169
		static Delegate GetWrite_Ljava_io_Writer_Handler ()
		{
			if (cb_write_Ljava_io_Writer_ == null)
				cb_write_Ljava_io_Writer_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Write_Ljava_io_Writer_);
			return cb_write_Ljava_io_Writer_;
		}

		static IntPtr n_Write_Ljava_io_Writer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Json.JSONArray> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java Writer argument as Java.IO.Writer without taking its reference.
			var p0 = global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// The Writer the override returns goes back to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Write (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api.json']/class[@name='JSONArray']/method[@name='write' and count(parameter)=1 and parameter[1][@type='java.io.Writer']]"
		[Register ("write", "(Ljava/io/Writer;)Ljava/io/Writer;", "GetWrite_Ljava_io_Writer_Handler")]
		public virtual unsafe global::Java.IO.Writer? Write (global::Java.IO.Writer? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The Writer's handle is borrowed, or a null reference is sent when p0 is null.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("write.(Ljava/io/Writer;)Ljava/io/Writer;", this, __args);
				// The returned Writer is wrapped through GetObject. When it is the same Java
				// object as p0, the existing p0 peer comes back rather than a new wrapper.
				return global::Java.Lang.Object.GetObject<global::Java.IO.Writer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
