/*
 * Requests products paired with one product.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint ("/product/Recommended/catid/{catid}/Id/{prodid}", HttpMethod.POST)]
	public class RecommendedProductsRequest : FdRequest
	{
        public string ProductId { get; set; }

        protected override string GetFullEndpoint (string endpointUri)
        {
            ValidatePropertyFilled(ProductId, "ProductId");
            // ProductId must be set. The category segment is always "none", and the base endpoint
            // builder is not called.
            return endpointUri.Replace("{catid}", "none").Replace("{prodid}", ProductId);
        }
    }
}
