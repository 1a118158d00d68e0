// Binding type for the SDK's com.mastercard.mp.checkout.MasterpassButton, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mastercard.MP.Checkout {
	/// <summary>
	/// The Masterpass button that Checkout.GetMasterpassButton hands out.
	/// </summary>
	[Register ("com/mastercard/mp/checkout/MasterpassButton", DoNotGenerateAcw = true)]
	public class MasterpassButton : global::Android.Views.View
	{
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mastercard/mp/checkout/MasterpassButton", typeof (MasterpassButton));

		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		protected MasterpassButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
