/*
 * Product ids, ad products and a beacon for one product listing page.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public class GetProductsEXResponse : FdResponse
	{
        public List<string> ProductIds;
        public List<AdProductInfo> AdProducts { get; set; }
	    public string PageBeacon { get; set; }
	}
}
