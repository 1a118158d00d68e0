/*
 * Asks the registered IAppHelper provider to close the app, and does nothing when none is
 * registered.
 */
namespace Talvador.Core
{
	public static class AppHelper
	{
		public static void CloseApp()
		{
			Providers.AppHelper?.CloseApp();
		}
	}

	public interface IAppHelper
	{
		void CloseApp();
	}
}
