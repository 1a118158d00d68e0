/*
 * Static helpers that build the shopping-list requests, send them through
 * FdApiClient.Instance.GetResponse and return the typed response. Nothing here catches exceptions,
 * so anything the client throws reaches the awaiting caller.
 */
using Talvador.Core;
using BELLERIA.Data;
using System;
using System.Threading.Tasks;

namespace BELLERIA.Data
{
    public class ShoppingListsService
    {

        /// <summary>
        /// listId becomes the request's ShoppingListId, which the request places into the URL path.
        /// </summary>
        public static async Task<MyShoppingListProductsResponse> GetShoppingListProducts(string listId)
        {
            return await FdApiClient.Instance.GetResponse<MyShoppingListProductsResponse>(new MyShoppingListProductsRequest
            {
                ShoppingListId = listId
            });
        }



        public static async Task<MyShoppingListsResponse> GetShoppingLists()
        {
            return await FdApiClient.Instance.GetResponse<MyShoppingListsResponse>(new MyShoppingListsRequest
            {
            });
        }



    }
}
