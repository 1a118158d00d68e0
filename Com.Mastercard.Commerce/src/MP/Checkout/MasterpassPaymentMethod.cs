// Binding type for the SDK's com.mastercard.mp.checkout.MasterpassPaymentMethod, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mastercard.MP.Checkout {
	[Register ("com/mastercard/mp/checkout/MasterpassPaymentMethod", DoNotGenerateAcw = true)]
	public class MasterpassPaymentMethod : Java.Lang.Object
	{
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mastercard/mp/checkout/MasterpassPaymentMethod", typeof (MasterpassPaymentMethod));

		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		protected MasterpassPaymentMethod (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
