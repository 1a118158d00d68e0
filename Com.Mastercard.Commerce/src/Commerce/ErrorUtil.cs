/*
 * Gives C# a static JNI call to a Java check that takes an Android Context and returns a boolean;
 * the class keeps no state beyond the shared member table.
 */
using System;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace Com.Mastercard.Commerce {
	[Register ("com/mastercard/commerce/ErrorUtil", DoNotGenerateAcw = true)]
	public class ErrorUtil : Java.Lang.Object
	{
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mastercard/commerce/ErrorUtil", typeof (ErrorUtil));

		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		protected ErrorUtil (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register ("isNetworkConnected", "(Landroid/content/Context;)Z", "")]
		public static unsafe bool IsNetworkConnected (Context context)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue [1];
			// A null context is passed to Java as null, and the Java method alone decides the
			// result or exception.
			args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : context.Handle);
			return _members.StaticMethods.InvokeBooleanMethod ("isNetworkConnected.(Landroid/content/Context;)Z", args);
		}
	}
}
