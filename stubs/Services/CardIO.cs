// Stand-in for card.io (card scanning, not rebuilt here): the scan screen closes at once, cancelled, with no card.
using Android.App;
using Android.Runtime;

namespace Card.IO
{
	[Register("io/card/payment/CardIOActivity", DoNotGenerateAcw = true)]
	public class CardIOActivity : Activity
	{
		public const string ExtraRequireExpiry = "io.card.payment.requireExpiry";
		public const string ExtraRequireCvv = "io.card.payment.requireCVV";
		public const string ExtraRequirePostalCode = "io.card.payment.requirePostalCode";
		public const string ExtraUseCardioLogo = "io.card.payment.useCardIOLogo";
		public const string ExtraScanResult = "io.card.payment.scanResult";

		/// <summary>The scan screen is left as soon as it shows: cancelled, no card.</summary>
		protected override void OnResume()
		{
			base.OnResume();
			SetResult(Result.Canceled);
			Finish();
		}
	}

	/// <summary>A scanned card; no scan ever yields one here.</summary>
	[Register("io/card/payment/CreditCard", DoNotGenerateAcw = true)]
	public class CreditCard : Java.Lang.Object
	{
		public CreditCard()
		{
		}

		protected CreditCard(System.IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
		{
		}

		public string CardNumber { get; set; }
		public string CardholderName { get; set; }
		public int ExpiryMonth { get; set; }
		public int ExpiryYear { get; set; }
		public string Cvv { get; set; }
		public string CardType { get; set; }
		public string RedactedCardNumber { get; set; }
		public string FormattedCardNumber { get; set; }
	}
}
