/*
 * Lowercase keys naming the social sign-in providers Facebook, Google and Apple.
 */
namespace BELLERIA.Data
{
	public static class SocialServiceProvider
	{
		public const string Facebook = "facebook";
		public const string Google = "google";
        public const string Apple = "apple";
	}
}
