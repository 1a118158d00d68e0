/*
 * Builds the replacement-products request by putting a product id and a category into the route's
 * tokens.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint(ApiRoutes.GetReplacementsForProductUri)]
    public class CartReplaceProductRequest : FdRequest
    {
        public string ProductId { get; set; }

        public string Category { get; set; }

        public CartReplaceProductRequest(string prodId, string category)
        {
            ProductId = prodId;

            this.Category = category;
        }

        protected override string GetFullEndpoint(string endpointUri)
        {
            ValidatePropertyFilled(ProductId, "ProductId");
            ValidatePropertyFilled(Category, "Category");

            // Both tokens are replaced before the base call, so the base sees a route with them
            // already filled. Product "abc" and category "xyz" give .../product/abc/category/xyz.
            endpointUri = endpointUri.Replace("{productId}", ProductId);
            endpointUri = endpointUri.Replace("{category}", Category);

            return base.GetFullEndpoint(endpointUri);
        }
    }
}
