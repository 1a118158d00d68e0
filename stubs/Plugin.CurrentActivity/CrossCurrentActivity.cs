// Replacement for Plugin.CurrentActivity (not served here): keeps the activity in front, told by the application's activity lifecycle callbacks.
using System;
using Android.App;
using Android.OS;

namespace Plugin.CurrentActivity
{
	public interface ICurrentActivity
	{
		Activity Activity { get; set; }

		void Init(Application application);
	}

	public static class CrossCurrentActivity
	{
		static readonly Lazy<ICurrentActivity> current = new Lazy<ICurrentActivity>(() => new CurrentActivityImplementation());

		public static ICurrentActivity Current => current.Value;
	}

	class CurrentActivityImplementation : Java.Lang.Object, ICurrentActivity, Application.IActivityLifecycleCallbacks
	{
		Application application;

		public Activity Activity { get; set; }

		/// <summary>Registers once with the application; later calls change nothing.</summary>
		public void Init(Application application)
		{
			if (this.application != null || application == null)
				return;
			this.application = application;
			application.RegisterActivityLifecycleCallbacks(this);
		}

		public void OnActivityCreated(Activity activity, Bundle savedInstanceState) => Activity = activity;

		public void OnActivityStarted(Activity activity) => Activity = activity;

		public void OnActivityResumed(Activity activity) => Activity = activity;

		public void OnActivityPaused(Activity activity)
		{
		}

		public void OnActivityStopped(Activity activity)
		{
		}

		public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
		{
		}

		public void OnActivityDestroyed(Activity activity)
		{
			if (Activity == activity)
				Activity = null;
		}
	}
}
