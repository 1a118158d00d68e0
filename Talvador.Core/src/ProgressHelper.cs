/*
 * Shows the platform's global spinner, or returns null when no progress provider is registered.
 */
namespace Talvador.Core
{
	public static class ProgressHelper
	{
		public static IProgressSpinnerHandle ShowGlobalProgressSpinner()
		{
			return Providers.ProgressHelper?.ShowGlobalProgressSpinner();
		}
	}
}
