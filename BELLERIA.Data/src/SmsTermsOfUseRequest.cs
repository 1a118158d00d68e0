/*
 * Bodiless GET request bound to the SMS terms of use help endpoint.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
	[Endpoint ("/help/smstermsofuse", HttpMethod.GET)]
	public class SmsTermsOfUseRequest : FdRequest
	{

	}
}
