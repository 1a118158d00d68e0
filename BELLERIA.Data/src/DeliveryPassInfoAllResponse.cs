/*
 * A response holding delivery pass details. Its dates and the HasAutoRenewDP flag are kept as
 * strings, and it repeats the fields of the free-trial response.
 */
namespace BELLERIA.Data
{
    public class DeliveryPassInfoAllResponse: FdResponse
    {
        public string Name { get; set; }

        public string ShortName { get; set; }

        /// <summary>
        /// This is a public field, not a property, unlike every other member here, so a serializer
        /// set to read properties only would skip it.
        /// </summary>
        public string ReturnType;

        public string DeliveryPassStatus { get; set; }

        public string Description { get; set; }

        public string PurchaseDate { get; set; }

        public string ExpDate { get; set; }

        /// <summary>
        /// This is a string, while AutoRenewDP below is a bool.
        /// </summary>
        public string HasAutoRenewDP { get; set; }

        public string AutoRenewalDate { get; set; }

        public double DPSavings { get; set; }

        public double PricePaid { get; set; }

        public long DefaultPaymentMethodPK { get; set; }

        public long OriginalOrderId { get; set; }

        public bool IsMidweekPass { get; set; }

        public int NumberOfOrders { get; set; }

        public bool DPFreeTrialOptIn { get; set; }
        public string DPFreeTrialOptInStDate { get; set; }

        public bool DPFreTrialOptInEligible { get; set; }

        public bool AutoRenewDP { get; set; }
    }
}
