/*
 * An eligibility flag plus a title, which ExpressService stores as ExpressDeliveryText.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    public class GetExpressEligibleResponse : FdResponse
    {
        public bool ExpressEligible;
        public string ExpressEligibleTitle;
    }
}
