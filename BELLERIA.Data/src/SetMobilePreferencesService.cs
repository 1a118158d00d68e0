/*
 * Posts a mobile number, serialized as mobile_number, to the order set endpoint; the response adds
 * no fields.
 */
using Talvador.Core;
using System.Runtime.Serialization;
namespace BELLERIA.Data
{
		[Endpoint ("/{username}/checkout/order/set/", HttpMethod=HttpMethod.Post)]
		[DataContract]
		public class SetOrderLevelMobileRequest : FdRequest
		{
			[DataMember (Name = "mobile_number")]
			public string MobileNumber { get; set; }
		}

		public class SetOrderLevelMobileResponse : FdResponse
		{

		}
}
