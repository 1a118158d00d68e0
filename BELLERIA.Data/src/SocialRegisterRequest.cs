/*
 * Registration request that also carries a social user token and provider.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
	[Endpoint("/{username}/registersocial/", HttpMethod.GET )]
	public class SocialRegisterRequest : RegistrationRequest
	{
		public string UserToken { get; set; }
		public string Provider { get; set; }
	}
}
