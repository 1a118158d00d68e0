// Binding type for the SDK's com.mastercard.commerce.CryptoOptions, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mastercard.Commerce {
	[Register ("com/mastercard/commerce/CryptoOptions", DoNotGenerateAcw = true)]
	public class CryptoOptions : Java.Lang.Object
	{
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mastercard/commerce/CryptoOptions", typeof (CryptoOptions));

		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		protected CryptoOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
