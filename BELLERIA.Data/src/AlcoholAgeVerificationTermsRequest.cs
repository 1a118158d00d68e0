/*
 * Declares a bodiless GET request bound to the alcohol age verification help endpoint.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
	[Endpoint ("/help/alcoholageverification", HttpMethod.GET)]
	public class AlcoholAgeVerificationTermsRequest : FdRequest
	{

	}
}
