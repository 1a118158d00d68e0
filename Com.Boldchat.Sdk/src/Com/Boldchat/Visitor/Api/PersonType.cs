/*
 * Exposes the Java PersonType enumeration to C#, with its three constants Operator, System and
 * Visitor as static properties and the static lookups GetPersonType, ValueOf and Values. Each call
 * reads the Java static field or invokes the Java static method through the cached peer members,
 * then wraps the returned reference as a managed PersonType. String arguments become Java local
 * references for the call and are deleted afterwards.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='PersonType']"
	[global::Android.Runtime.Register ("com/boldchat/visitor/api/PersonType", DoNotGenerateAcw=true)]
	public sealed class PersonType : global::Java.Lang.Enum {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='PersonType']/field[@name='Operator']"
		[Register ("Operator")]
		public static global::Com.Boldchat.Visitor.Api.PersonType Operator {
			get {
				// The id pairs the field name with its JNI type signature; the field is read again
				// on every access rather than cached, and the returned local reference is handed
				// over to the wrapper.
				const string __id = "Operator.Lcom/boldchat/visitor/api/PersonType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.PersonType> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='PersonType']/field[@name='System']"
		[Register ("System")]
		public static global::Com.Boldchat.Visitor.Api.PersonType System {
			get {
				const string __id = "System.Lcom/boldchat/visitor/api/PersonType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.PersonType> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='PersonType']/field[@name='Visitor']"
		[Register ("Visitor")]
		public static global::Com.Boldchat.Visitor.Api.PersonType Visitor {
			get {
				const string __id = "Visitor.Lcom/boldchat/visitor/api/PersonType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.PersonType> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Although it is declared after the properties that use it, this static readonly field is
		/// set by the static initialiser before any static property or method can read it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/PersonType", typeof (PersonType));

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

		/// <summary>
		/// Being internal, this constructor cannot be called from outside this assembly; PersonType
		/// instances come from wrapping handles returned from Java.
		/// </summary>
		internal PersonType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='PersonType']/method[@name='getPersonType' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getPersonType", "(Ljava/lang/String;)Lcom/boldchat/visitor/api/PersonType;", "")]
		public static unsafe global::Com.Boldchat.Visitor.Api.PersonType? GetPersonType (string? p0)
		{
			// GetPersonType is a Java static lookup from a string to a constant; the Java side
			// decides which strings it accepts and what it returns for unknown input, and a null
			// Java result becomes null here.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getPersonType.(Ljava/lang/String;)Lcom/boldchat/visitor/api/PersonType;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.PersonType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='PersonType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/boldchat/visitor/api/PersonType;", "")]
		public static unsafe global::Com.Boldchat.Visitor.Api.PersonType? ValueOf (string? p0)
		{
			// ValueOf uses the standard Java enum lookup by exact constant name, so "Operator"
			// yields Operator, while an unknown name makes Java throw IllegalArgumentException,
			// which surfaces here as a Java exception.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/boldchat/visitor/api/PersonType;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.PersonType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.visitor.api']/class[@name='PersonType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/boldchat/visitor/api/PersonType;", "")]
		public static unsafe global::Com.Boldchat.Visitor.Api.PersonType[] Values ()
		{
			try {
				// Java's values() returns a new array on each call; GetArray copies its elements
				// into a new C# array of PersonType wrappers and releases the Java array
				// reference.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/boldchat/visitor/api/PersonType;", null);
				return (global::Com.Boldchat.Visitor.Api.PersonType[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Boldchat.Visitor.Api.PersonType));
			} finally {
			}
		}
	}
}
