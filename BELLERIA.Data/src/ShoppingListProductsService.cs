/*
 * Request and response for loading one shopping list's products. The list id is kept out of the
 * serialized body and placed in the endpoint path instead. Each returned product extends the
 * past-purchase product shape with configuration text, options and a sales unit.
 */
using System;
using System.Collections.Generic;
using Talvador.Core;
using System.Runtime.Serialization;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/shoppinglist/id/{listid}/quickshop/", HttpMethod.Post)]
    public class MyShoppingListProductsRequest : FdRequest
    {
        [IgnoreDataMember]
        public string ShoppingListId { get; set; }


        /// <summary>
        /// Checks ShoppingListId with ValidatePropertyFilled, then builds the base endpoint and
        /// replaces its literal "{listid}" token. For example, id 42 gives
        /// ".../shoppinglist/id/42/quickshop/".
        /// </summary>
        protected override string GetFullEndpoint(string endpointUri)
        {
            ValidatePropertyFilled(ShoppingListId, "ShoppingListId");

            return base.GetFullEndpoint(endpointUri).Replace("{listid}", ShoppingListId);
        }
    }

    public class MyShoppingListProductsResponse : FdResponse
    {
        public List<ShoppingListResponseProduct> Products;
    }


    public class ShoppingListResponseProduct : PastPurchasesResponse.PastPurchaseResponseProduct
    {
        public string ConfigurationDescription { get; set; }
        public Dictionary<string, string> Options { get; set; }
        public BrowseCategoryResponse.BrowseCategoryResponseProduct.SalesUnit SalesUnit { get; set; }
    }
}
