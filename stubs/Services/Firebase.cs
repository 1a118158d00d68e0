// Stand-in for Firebase Analytics (a service, not rebuilt here): it sends nothing and keeps the events it is given so a test can read them.
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace Firebase.Analytics
{
	public class FirebaseAnalytics
	{
		static readonly FirebaseAnalytics instance = new FirebaseAnalytics();

		readonly List<KeyValuePair<string, Bundle>> events = new List<KeyValuePair<string, Bundle>>();

		public static FirebaseAnalytics GetInstance(Context context) => instance;

		/// <summary>The events logged so far, by name with their parameters.</summary>
		public IReadOnlyList<KeyValuePair<string, Bundle>> Events
		{
			get { lock (events) return events.ToArray(); }
		}

		public void LogEvent(string name, Bundle parameters)
		{
			lock (events)
				events.Add(new KeyValuePair<string, Bundle>(name, parameters));
		}
	}
}
