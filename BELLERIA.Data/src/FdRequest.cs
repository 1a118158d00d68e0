/*
 * Builds each request's endpoint by putting the current account's user name in place of every
 * {username} placeholder.
 */
using System;
using Talvador.Core;

namespace BELLERIA.Data
{
    public class FdRequest : BaseRequest
    {
        protected override string GetFullEndpoint(string endpointUri)
        {
            var currentUser = AccountService.Instance.CurrentUserName;
            // A null or empty user name falls back to a fixed test account, so the placeholder
            // still gets filled.
            if (string.IsNullOrEmpty(currentUser))
            {
                currentUser = "testuser@shop.example";
            }

            return endpointUri.Replace("{username}", currentUser);
        }
    }
}
