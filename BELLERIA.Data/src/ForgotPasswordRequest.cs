/*
 * Builds a forgot-password POST request whose endpoint puts the username into the path's {0} slot,
 * after checking that the username is filled.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
	[Endpoint("/{0}/forgotpassword/", HttpMethod.Post)]
	public class ForgotPasswordRequest : FdRequest
	{
		public string Username { get; set; }

		public ForgotPasswordRequest (string email)
		{
			Username = email;
		}

		protected override string GetFullEndpoint (string endpointUri)
		{
			ValidatePropertyFilled (Username, "Username");
			return string.Format (endpointUri, Username);
		}
	}
}
