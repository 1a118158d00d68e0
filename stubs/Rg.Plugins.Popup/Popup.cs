// Stand-in for Rg.Plugins.Popup's platform start-up: Popup.Init(activity), which the app calls from each activity.
namespace Rg.Plugins.Popup
{
	public static class Popup
	{
		/// <summary>The host (an activity) the popups show over; the last one given wins.</summary>
		public static object Context { get; private set; }

		public static bool IsInitialized { get; private set; }

		public static void Init(object context)
		{
			Context = context;
			IsInitialized = true;
		}
	}
}
