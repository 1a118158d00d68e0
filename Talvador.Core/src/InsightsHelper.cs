/*
 * Sends handled exceptions to App Center Crashes and Analytics, but only while LogToAppCenter is
 * true, adding the current user id to the extra data. Track has an empty body and does nothing.
 */
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Analytics;

namespace Talvador.Core
{
	public static class InsightsHelper
	{
        public static bool LogToAppCenter = false;
        public static string currentUserId = "";
        public static string AppStartup = "App Startup";
		public static void Track(string trackIdentifier, System.Collections.Generic.IDictionary<string, string> table = null)
		{
		}

		public static void Warn(System.Exception ex, StringPairs extraData = null)
		{
            if(LogToAppCenter)
            {
                // The data is copied so that adding UserId never changes the caller's StringPairs.
                var table = extraData != null ? new System.Collections.Generic.Dictionary<string, string>(extraData) : new System.Collections.Generic.Dictionary<string, string>();
                if(currentUserId != "")
                {
                    // An empty id means no user is recorded. Dictionary.Add throws if extraData
                    // already contains a "UserId" key.
                    table?.Add("UserId", currentUserId);
                }
                // An empty table is passed as null, e.g. no extraData and no user gives both calls
                // null properties; the Analytics event is named by the exception message.
                Crashes.TrackError(ex, (table == null || table.Count == 0) ? null : table);
                Analytics.TrackEvent(ex.Message, (table == null || table.Count == 0) ? null : table);
            }
		}
	}

    public sealed class StringPairs : System.Collections.Generic.Dictionary<string, string>
    {
		public StringPairs() : base()
		{
		}
	}
}
