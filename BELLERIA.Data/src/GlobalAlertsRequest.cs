/*
 * Paged GET request to the user-scoped global alerts endpoint, with no extra fields.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
	[Endpoint("/{username}/globalalerts/", HttpMethod.GET )]
	public class GlobalAlertsRequest : FdPagedRequest
	{
		
	}
}
