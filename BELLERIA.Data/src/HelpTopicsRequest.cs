/*
 * Parameterless GET request for the full help topics list at the help root.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
	[Endpoint ("/help/", HttpMethod.GET)]
	public class HelpTopicsRequest : FdRequest
	{

	}
}
