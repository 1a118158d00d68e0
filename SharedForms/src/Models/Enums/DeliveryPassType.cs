/*
 * Delivery pass screen states, implicitly numbered 0 through 4 in declared order.
 */
namespace SharedForms.Models.Enums
{
    public enum DeliveryPassType
    {
        DPFreeTrial,
        DPFreeTrialSuccess,
        DPPlans,
        DPSettings,
        DPFreeTrialOpted
    }
}
