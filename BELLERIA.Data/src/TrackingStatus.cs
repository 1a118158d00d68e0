/*
 * Short codes for tracking an order from start to delivery, each given a readable constant name.
 */
namespace BELLERIA.Data
{
	public static class TrackingStatus
	{
		public const string ProcessingOrder = "NEW";
		public const string OrderConfirmed = "SUB";
		public const string PackingOrder = "PRC";
		public const string InTransit = "ENR";
		public const string WeAreClose = "CLS";
		public const string YouAreNext = "NXT";
		public const string OrderDelivered = "DLV";
		public const string PaymentError = "AUF";
		public const string OrderCanceled = "CAN";
		/// <summary>
		/// The four codes with the VS_ prefix name reasons for delay: traffic, general, technical
		/// or weather.
		/// </summary>
		public const string HeavyTraffic = "VS_TRF";
		public const string OutForDelivery = "DPH";
        public const string DeliveryDelay = "VS_GEN";
		public const string TechnicalIssues = "VS_TEC";
		public const string InclementWeather = "VS_WTR";

		/// <summary>
		/// Outcomes of a failed delivery; OrderRefused uses a two-letter code, where the others use
		/// three.
		/// </summary>
		public const string DeliveryAttempted = "DAT";
		public const string Undeliverable = "REF";
        public const string OrderRefused = "OR";
	}
}
