/*
 * Declares an empty POST request for the consolidated cart and an empty response type.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
	[Endpoint ("/{username}/checkout/getConsolidatedCart/", HttpMethod.Post)]
	public class GetConsolidatedCartRequest : FdRequest
	{
	}

	public class GetConsolidatedCartResponse : FdResponse
	{
		public GetConsolidatedCartResponse ()
		{
		}
	}
}
