/*
 * Holds a public and a private string, with no logic.
 */
namespace Talvador.Core
{
	public class BasicCredentials
	{
		public string PublicData { get; set; }
		public string PrivateData { get; set; }
	}
}
