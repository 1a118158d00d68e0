// Stand-in for the AppCenter SDK: an analytics and crash service that is not rebuilt here.
// It sends nothing; it keeps what the app reports so that a run or a test can read it.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
	public static class AppCenter
	{
		public static string AppSecret { get; private set; }
		public static List<Type> Services { get; } = new List<Type>();

		public static void Start(string appSecret, params Type[] services)
		{
			AppSecret = appSecret;
			Services.AddRange(services);
		}
	}
}

namespace Microsoft.AppCenter.Analytics
{
	public static class Analytics
	{
		public static List<KeyValuePair<string, IDictionary<string, string>>> Events { get; } = new List<KeyValuePair<string, IDictionary<string, string>>>();

		public static void TrackEvent(string name, IDictionary<string, string> properties = null)
		{
			lock (Events)
				Events.Add(new KeyValuePair<string, IDictionary<string, string>>(name, properties));
		}
	}
}

namespace Microsoft.AppCenter.Crashes
{
	public static class Crashes
	{
		public static List<KeyValuePair<Exception, IDictionary<string, string>>> Errors { get; } = new List<KeyValuePair<Exception, IDictionary<string, string>>>();

		public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
		{
			lock (Errors)
				Errors.Add(new KeyValuePair<Exception, IDictionary<string, string>>(exception, properties));
		}
	}
}
