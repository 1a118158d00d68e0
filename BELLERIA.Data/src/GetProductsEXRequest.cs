/*
 * Request for a category's product ids, with an optional sort key and filter ids.
 */
using Talvador.Core;
using System.Collections.Generic;

namespace BELLERIA.Data
{
    [Endpoint ("/browse/getproductsEX/", HttpMethod.POST)]
	public class GetProductsEXRequest : FdRequest
	{
		public string Id;
        public string SortBy;
        public List<string> FilterByIds;
        /// <summary>
        /// Captured once, when the request object is created, not when it is sent.
        /// </summary>
        public bool Express = ExpressService.Instance.ExpressContextEnabled;
    }
}
