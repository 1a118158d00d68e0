/*
 * Response holding the delivery pass SKU strings in DPSkuList.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public class GetDeliveryPassListResponse : FdResponse
    {
        public List<string> DPSkuList;
    }
}
