/*
 * Free-trial response fields. The start date arrives as a string, not as a DateTime.
 */
namespace BELLERIA.Data
{
    public class DeliveryPassFreeTrialInfoResponse:FdResponse {
        public bool DPFreeTrialOptIn { get; set; }
        public string DPFreeTrialOptInStDate { get; set; }
        public bool DPFreTrialOptInEligible { get; set; }
        public bool AutoRenewDP { get; set; }
    }
}
