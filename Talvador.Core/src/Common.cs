using System.Diagnostics;

namespace Talvador.Core
{
	public static class Common
	{
		/// <summary>
		/// Debug builds write each API response to the debug output; release builds drop the call.
		/// </summary>
		[Conditional("DEBUG")]
		public static void OutputResponseIfDebug(string endpoint, BaseRequest request, string responseString)
		{
			System.Diagnostics.Debug.WriteLine(endpoint + " (" + request.GetType().Name + "): " + responseString);
		}
	}
}
