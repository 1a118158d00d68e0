/*
 * Describes a POST request that adds several product configurations to the cart in one call.
 */
using Talvador.Core;
using System.Collections.Generic;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/cart/addmultiple/", HttpMethod.Post)]
    public class CartAddMultipleRequest : FdRequest
    {
        public List<ProductConfiguration> ProductsConfiguration { get; set; }
    }

    public class CartAddMultipleResponse : FdResponse { }
}
