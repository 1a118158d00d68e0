/*
 * Holds the email, password and names that are sent by POST to the registration route.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
	[Endpoint(ApiRoutes.RegistrationRequest, HttpMethod.Post)]
	public class RegistrationRequest : FdRequest
	{
		public string Email { get; set; }
		public string Password { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
	}
}
