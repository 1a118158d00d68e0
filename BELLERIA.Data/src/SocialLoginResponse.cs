/*
 * Login reply extended with a social result action and message; ResultActions lists the action
 * strings that SocialService compares against.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
	public class SocialLoginResponse : LoginResponse
	{
		public string ResultAction { get; set; }
		public string ResultMessage { get; set; }
	}
	public class ResultActions 
	{
		public static string SignedIn = "SIGNEDIN";
		public static string Canceled = "CANCELED";
		public static string NoMatch = "NOMATCH";
		public static string Linked = "LINKED";
		public static string Unlinked = "UNLINKED";
	}


}
