/*
 * Readable order status strings; they match only when case and spacing are exact, as in "In
 * process" and "Pending Cancellation".
 */
namespace BELLERIA.Data
{
	public static class OrderStatus
	{
		public const string Processing = "Processing";
        public const string Submitted = "Submitted";
        /// <summary>
        /// The value is spelled Canceled, with one l, unlike the constant's name.
        /// </summary>
        public const string Cancelled = "Canceled";
		public const string InProcess = "In process";
		public const string Enroute = "En-route";
		public const string Delivered = "Delivered";
		public const string Returned = "Returned";
        public const string PendingReDelivery = "Pending redelivery";
        public const string PendingCancellation = "Pending Cancellation";
	}
}
