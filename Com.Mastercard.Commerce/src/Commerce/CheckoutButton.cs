// Binding type for the SDK's com.mastercard.commerce.CheckoutButton, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Mastercard.Commerce {
	/// <summary>
	/// The checkout button that CommerceWebSdk.GetCheckoutButton hands out; a view to put in a layout.
	/// </summary>
	[Register ("com/mastercard/commerce/CheckoutButton", DoNotGenerateAcw = true)]
	public class CheckoutButton : global::Android.Widget.ImageView
	{
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mastercard/commerce/CheckoutButton", typeof (CheckoutButton));

		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		protected CheckoutButton (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
