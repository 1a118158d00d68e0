/*
 * GET request for the social connect call, with context, access token and provider set through the
 * constructor.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
	[Endpoint("/social/socialConnect/", HttpMethod.GET)]
	public class SocialLoginRequest : FdRequest
	{
		public SocialLoginRequest (string accessToken, string provider, string context)
		{
			Context = context;
			AccessToken = accessToken;
			Provider = provider;
		}
		public string Context { get; set;}
		public string AccessToken { get; set;}
		public string Provider { get; set;}


	}
}
