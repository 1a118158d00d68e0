/*
 * GET request with no parameters for the registration terms of use.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
	[Endpoint ("/help/termsOfUse", HttpMethod.GET)]
	public class RegisterTermsOfUseRequest : FdRequest
	{

	}
}
