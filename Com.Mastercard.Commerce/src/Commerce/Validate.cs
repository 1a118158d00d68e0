/*
 * Forwards argument checks to static Java methods through JNI. Each method converts its arguments
 * to JNI values, calls the Java method by name and signature, and frees any local references it
 * made. The class has no public constructor, so callers use its static methods.
 */
using System;
using System.Collections;
using Android.Runtime;
using Java.Interop;

namespace Com.Mastercard.Commerce {
	[Register ("com/mastercard/commerce/Validate", DoNotGenerateAcw = true)]
	public sealed class Validate : Java.Lang.Object
	{
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mastercard/commerce/Validate", typeof (Validate));

		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		internal Validate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// An argument that implements IList binds to this overload rather than the ICollection
		/// one, because IList derives from ICollection, so it reaches the Java List variant.
		/// </summary>
		[Register ("notEmpty", "([Ljava/util/List;)V", "")]
		public static unsafe void NotEmpty (params IList[] args)
		{
			// NewArray copies the managed array into a new Java array; after the call CopyArray
			// writes the Java slots back into args, so element changes made by Java reach the
			// caller.
			IntPtr nativeArgs = JNIEnv.NewArray<IList> (args);
			try {
				JniArgumentValue* callArgs = stackalloc JniArgumentValue [1];
				callArgs [0] = new JniArgumentValue (nativeArgs);
				_members.StaticMethods.InvokeVoidMethod ("notEmpty.([Ljava/util/List;)V", callArgs);
			} finally {
				// A null args array, passed explicitly, skips both copy-back and deletion.
				if (args != null) {
					JNIEnv.CopyArray<IList> (nativeArgs, args);
					JNIEnv.DeleteLocalRef (nativeArgs);
				}
			}
		}

		[Register ("notEmpty", "([Ljava/util/Set;)V", "")]
		public static unsafe void NotEmpty (params ICollection[] args)
		{
			IntPtr nativeArgs = JNIEnv.NewArray<ICollection> (args);
			try {
				JniArgumentValue* callArgs = stackalloc JniArgumentValue [1];
				callArgs [0] = new JniArgumentValue (nativeArgs);
				_members.StaticMethods.InvokeVoidMethod ("notEmpty.([Ljava/util/Set;)V", callArgs);
			} finally {
				if (args != null) {
					JNIEnv.CopyArray<ICollection> (nativeArgs, args);
					JNIEnv.DeleteLocalRef (nativeArgs);
				}
			}
		}

		[Register ("notNull", "(Ljava/lang/String;Ljava/lang/Object;)V", "")]
		public static unsafe void NotNull (string key, Java.Lang.Object obj)
		{
			// The key string is a local reference freed in finally, whether or not the Java check
			// throws.
			IntPtr nativeKey = JNIEnv.NewString (key);
			try {
				JniArgumentValue* callArgs = stackalloc JniArgumentValue [2];
				callArgs [0] = new JniArgumentValue (nativeKey);
				callArgs [1] = new JniArgumentValue (obj == null ? IntPtr.Zero : obj.Handle);
				_members.StaticMethods.InvokeVoidMethod ("notNull.(Ljava/lang/String;Ljava/lang/Object;)V", callArgs);
			} finally {
				JNIEnv.DeleteLocalRef (nativeKey);
			}
		}

		[Register ("validMinimum", "(Ljava/lang/String;DD)V", "")]
		public static unsafe void ValidMinimum (string key, double arg, double minimum)
		{
			IntPtr nativeKey = JNIEnv.NewString (key);
			try {
				JniArgumentValue* callArgs = stackalloc JniArgumentValue [3];
				callArgs [0] = new JniArgumentValue (nativeKey);
				callArgs [1] = new JniArgumentValue (arg);
				callArgs [2] = new JniArgumentValue (minimum);
				_members.StaticMethods.InvokeVoidMethod ("validMinimum.(Ljava/lang/String;DD)V", callArgs);
			} finally {
				JNIEnv.DeleteLocalRef (nativeKey);
			}
		}
	}
}
