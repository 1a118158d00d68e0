/*
 * Pick-list contents. Each entry's Product is used as a product id.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public class PicksListResponse : FdResponse
    {
        public List<ProductConfiguration> Products = null;
    }
}
