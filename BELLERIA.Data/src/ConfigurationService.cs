/*
 * Pairs an empty POST request for the session configuration with a response carrying it.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
	[Endpoint("/configuration", HttpMethod.Post)]
	public class ConfigurationRequest : FdRequest
	{
	}

	public class ConfigurationResponse : FdResponse
	{
		public SessionConfiguration Configuration;
	}
}
