/*
 * Describes a GET request for details of several products by their ids, with the endpoint built by
 * the base class unchanged, and a response holding a ProductDetail list, created empty, and a
 * count.
 */
using Talvador.Core;
using BELLERIA.Data;
using System.Collections.Generic;

namespace BELLERIA.Data
{
    [Endpoint("/product/product/multipleproductdetail/", HttpMethod.Get)]
	public class MultiProductDetailsRequest : FdRequest
	{
		public string[] Ids
		{
			get;
			set;
		}

		protected override string GetFullEndpoint(string endpointUri)
		{
			return base.GetFullEndpoint(endpointUri);
		}
	   
	}

	public class MultiProductDetailsResponse : FdResponse
	{
		public List<ProductDetail> Products;
		public int NoOfProducts;

		public MultiProductDetailsResponse()
		{ 
			Products = new List<ProductDetail>();
		}
	}
}
