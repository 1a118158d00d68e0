// Binding type for the SDK's com.mastercard.mp.checkout.NetworkType, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mastercard.MP.Checkout
{
	/// <summary>
	/// Managed peer for the Java enum of the card networks a merchant accepts.
	/// </summary>
	[global::Android.Runtime.Register ("com/mastercard/mp/checkout/NetworkType", DoNotGenerateAcw=true)]
	public sealed class NetworkType : global::Java.Lang.Enum {
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mastercard/mp/checkout/NetworkType", typeof (NetworkType));

		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		internal NetworkType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
