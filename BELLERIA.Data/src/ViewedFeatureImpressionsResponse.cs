/*
 * An empty response type plus classes for impression counts, where Impressions and MaxImpressions
 * are ints that default to zero.
 */
namespace BELLERIA.Data
{
    public class ViewedFeatureImpressionsResponse:FdResponse
    {
    }

    public class FeatureImpressions
    {
        public DPTrialOfferCheckout DPTrialOfferCheckout { get; set; }
    }

    public class DPTrialOfferCheckout
    {
        public string FeatureId { get; set; }
        public int Impressions { get; set; }
        public int MaxImpressions { get; set; }
    }
}
