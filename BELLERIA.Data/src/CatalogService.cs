/*
 * Resolves the catalog key for a delivery address through the API client, with an empty Address
 * standing in for the default.
 */
using System;
using System.Threading.Tasks;

namespace BELLERIA.Data
{
    #region GetCatalogId

    public class CatalogService
    {
        public static readonly CatalogService Instance = new CatalogService();

        public static async Task<string> GetDefaultCatalogKey()
        {
            // Passes a new, non-null Address, so this does not loop back into itself.
            return await GetCatalogKeyForAddress(new Address());
        }

        public static async Task<string> GetCatalogKeyForAddress(Address address)
        {
            if (address == null)
                return await GetDefaultCatalogKey();

            var result = await FdApiClient.Instance.GetResponse<GetCatalogKeyForAddressResponse>(new GetCatalogKeyForAddressRequest(address));

            // Strips one trailing dash. For example, "abc-" becomes "abc", and "abc--" becomes
            // "abc-". A null key is returned as null.
            if (result.Key?.EndsWith("-") ?? false)
                result.Key = result.Key.Substring(0,result.Key.Length - 1);

            return result.Key;
        }
    }


    #endregion GetCatalogId
}
