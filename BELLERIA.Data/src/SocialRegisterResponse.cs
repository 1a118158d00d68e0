/*
 * Registration reply type for the social registration endpoint.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
	public class SocialRegisterResponse : RegistrationResponse
	{
		
	}
}
