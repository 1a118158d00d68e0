/*
 * Response for delivery pass plans. One DeliveryPassPlansInfo holds the eligibility flags, contact
 * and terms text, and the list of DeliveryPassProduct offers, each with prices, a ProductData and
 * an int duration.
 */
using System;
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public class GetAllDeliveryPassPlansResponse : FdResponse
    {
        public DeliveryPassPlansInfo DeliveryPasses;
    }

    public class DeliveryPassPlansInfo
    {
        public bool FreeTrialEligible;
        public String EventSource;
        public bool ZipCheckFkDeliveryPassMsg;
        public String CustomerContact;
        public String TermsAndConditions;
        public List<DeliveryPassProduct> Products;
    }

    /// <summary>
    /// Saving is a string, while TotalPrice and PricePerMonth are decimals, so only the two prices
    /// can be used in arithmetic.
    /// </summary>
    public class DeliveryPassProduct
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Saving { get; set; }
        public decimal TotalPrice { get; set; }
        public decimal PricePerMonth { get; set; }
        public bool Selected { get; set; }
        public ProductData Product { get; set; }
        public int Duration { get; set; }
        public bool MidWeekSku { get; set; }
    }
}
