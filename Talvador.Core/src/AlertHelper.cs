/*
 * Static entry points that pass alert requests on to Providers.AlertHelper, adding a default "OK"
 * button where no buttons are given. Each returns null when no provider is registered.
 */
namespace Talvador.Core
{
    public static class AlertHelper
    {
        public static IAlertHandle ShowAlert(System.Exception ex, string message = null)
        {
            // The exception is logged before the provider check, so it is recorded even when no
            // alert can be shown.
            Log.Exception(ex, "");
            return Providers.AlertHelper?.ShowAlert("Oops!", message, "OK");
        }

        public static IAlertHandle ShowAlert(string title)
        {
            return Providers.AlertHelper?.ShowAlert(title, null, "OK");
        }

        public static IAlertHandle ShowAlert(string title, string message)
        {
            return Providers.AlertHelper?.ShowAlert(title, message, "OK");
        }

 		public static IAlertHandle ShowAlert(string title, string message, params string[] buttons)
		{
			if (Providers.AlertHelper == null)
				return null;
			return Providers.AlertHelper.ShowAlert(title, message, buttons);
		}
    }
}
