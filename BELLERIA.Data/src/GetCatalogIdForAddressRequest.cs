/*
 * Request built from an Address to look up a catalog id. ServiceType is fixed at "HOME".
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/browse/getCatalogIdForAddress/", Talvador.Core.HttpMethod.GET, HttpMethod = Talvador.Core.HttpMethod.POST)]
    public class GetCatalogIdForAddressRequest : FdRequest
    {
        public string Address1;
        public string Apartment;
        public string City;
        public string State;
        public string ZipCode;

        public string ServiceType = "HOME";

        /// <summary>
        /// address must be non-null. Its PostalCode is sent as ZipCode and Street1 as Address1.
        /// </summary>
        public GetCatalogIdForAddressRequest(Address address)
        {
            Address1 = address.Street1;
            Apartment = address.Apartment;
            City = address.City;
            State = address.State;
            ZipCode = address.PostalCode;

            ServiceType = "HOME";
        }

		/// <summary>
		/// Leaves the address fields null. ServiceType still comes from its initializer.
		/// </summary>
		public GetCatalogIdForAddressRequest()
		{
			
		}
    }


    public class GetCatalogIdForAddressResponse : FdResponse
    {
        public CatalogInfo CatalogInfo;
    }
}
