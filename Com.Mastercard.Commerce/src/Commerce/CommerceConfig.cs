// Binding type for the SDK's com.mastercard.commerce.CommerceConfig, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mastercard.Commerce {
	/// <summary>
	/// Configuration passed to CommerceWebSdk.Initialize: locale, checkout id, checkout URL and the accepted card types.
	/// </summary>
	[Register ("com/mastercard/commerce/CommerceConfig", DoNotGenerateAcw = true)]
	public class CommerceConfig : Java.Lang.Object
	{
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mastercard/commerce/CommerceConfig", typeof (CommerceConfig));

		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		protected CommerceConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The card types are copied into a new Java set for the call; later changes to the managed
		/// list do not reach the configuration.
		/// </summary>
		[Register (".ctor", "(Ljava/util/Locale;Ljava/lang/String;Ljava/lang/String;Ljava/util/Set;)V", "")]
		public unsafe CommerceConfig (Java.Util.Locale locale, string checkoutId, string checkoutUrl, System.Collections.Generic.ICollection<CardType> allowedCardTypes) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/util/Locale;Ljava/lang/String;Ljava/lang/String;Ljava/util/Set;)V";
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_checkoutId = JNIEnv.NewString (checkoutId);
			IntPtr native_checkoutUrl = JNIEnv.NewString (checkoutUrl);
			IntPtr native_allowedCardTypes = global::Android.Runtime.JavaSet<CardType>.ToLocalJniHandle (allowedCardTypes);
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [4];
				args [0] = new JniArgumentValue (locale == null ? IntPtr.Zero : locale.Handle);
				args [1] = new JniArgumentValue (native_checkoutId);
				args [2] = new JniArgumentValue (native_checkoutUrl);
				args [3] = new JniArgumentValue (native_allowedCardTypes);
				JniObjectReference reference = _members.InstanceMethods.StartCreateInstance (__id, GetType (), args);
				SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, args);
			} finally {
				JNIEnv.DeleteLocalRef (native_checkoutId);
				JNIEnv.DeleteLocalRef (native_checkoutUrl);
				JNIEnv.DeleteLocalRef (native_allowedCardTypes);
			}
		}
	}
}
