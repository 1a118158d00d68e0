/*
 * Fetches the user's mobile preferences with a GET request. The response maps snake_case
 * serialized members to a phone number and to three booleans for order notices, order exceptions
 * and offers.
 */
using Talvador.Core;
using System.Runtime.Serialization;
namespace BELLERIA.Data
{
	[Endpoint ("/{username}/account/getmobilepreferences/", HttpMethod.Get)]
	public class GetMobilePreferencesRequest : FdRequest
	{
        
	}

	[DataContract]
	public class GetMobilePreferencesResponse : FdResponse
	{
		[DataMember(Name = "mobile_number")]
        public string MobileNumber {get; set;}
		[DataMember(Name = "order_notices")]
        public bool OrderNotices {get; set;}
		[DataMember(Name = "order_exceptions")]
        public bool OrderExceptions {get; set;}
		[DataMember(Name = "offers")]
        public bool Offers {get; set;}
	}
}
