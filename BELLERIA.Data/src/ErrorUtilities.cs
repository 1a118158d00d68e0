/*
 * Shows a user-facing alert for a failed server response, then reports the failure to insights
 * logging. An error string that is null or contains "Exception" is replaced by a generic message
 * naming the app. The logged ServerError and the logged properties still carry the raw error
 * string. ServerError only wraps that message.
 */
using System;
using Talvador.Core;

namespace BELLERIA.Data
{
	public static class FdAlertHelper
	{
		public static IAlertHandle ShowResponseAlert (FdResponse response)
		{
			if (response == null)
			{
				return null;
			}

			string errorMessage = response.ErrorString;
			if (errorMessage == null || errorMessage.Contains ("Exception"))
			{
				errorMessage = "Something went wrong. Try again, and if the problem persists contact " + BusinessPlatform.AppName + " and we'll get things sorted out.";
			}
			// When no alert helper is registered, no alert is shown and null is returned, but the
			// warning is still logged.
			var alert = Providers.AlertHelper?.ShowAlert ("Whoops", errorMessage, new string[]{ "OK" } );

			var error = new ServerError (response.GetType ().Name + " " + response.ErrorString);
			InsightsHelper.Warn (error, new StringPairs { { "Server Error Message", response.ErrorString }, { "Response Type", (response.GetType ()).ToString () } });

			return alert;
		}
	}

	public class ServerError : Exception
	{
		public ServerError (string message) : base (message)
		{
		}
	}
}
