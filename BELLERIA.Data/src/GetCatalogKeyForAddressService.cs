/*
 * Sends an address to the server to look up a catalog key. The address constructor copies street,
 * apartment, city, state and postal code into flat fields.
 */
using System;
using Talvador.Core;

namespace BELLERIA.Data
{
	[Endpoint("/browse/getCatalogKeyForAddress/",HttpMethod=HttpMethod.Post)]
	public class GetCatalogKeyForAddressRequest:FdRequest
	{
		public GetCatalogKeyForAddressRequest(Address address)
		{
			this.Address1 = address.Street1;			
			this.Apartment = address.Apartment;
			this.City = address.City;
			this.State = address.State;
			this.ZipCode = address.PostalCode;
			// ServiceType is also set to HOME by its field initializer, so both constructors send
			// HOME unless it is changed afterward.
			this.ServiceType = "HOME";
		}

		public GetCatalogKeyForAddressRequest()
		{
			
		}
		public String Address1;
		public String Apartment;
		public String City;
		public String State;
		public String ZipCode;
		public String ServiceType = "HOME";
	}

	public class GetCatalogKeyForAddressResponse:FdResponse
	{
		public String Key;
	}
}
