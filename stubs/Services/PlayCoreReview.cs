// Stand-in for Play Core's in-app review (a Play Store service, not rebuilt here): the review flow is requested and launched (the launches kept) and ends without a review.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Com.Google.Android.Play.Core.Tasks;

namespace Com.Google.Android.Play.Core.Tasks
{
	public interface IOnCompleteListener
	{
		void OnComplete(Task task);
	}

	/// <summary>A task that is already done: a listener hears at once whether it succeeded.</summary>
	public class Task : Java.Lang.Object
	{
		readonly Java.Lang.Object result;

		internal Task(bool successful, Java.Lang.Object result)
		{
			IsSuccessful = successful;
			this.result = result;
		}

		public bool IsSuccessful { get; }

		public Java.Lang.Object GetResult(Java.Lang.Class type) => result;

		public Task AddOnCompleteListener(IOnCompleteListener listener)
		{
			listener.OnComplete(this);
			return this;
		}
	}
}

namespace Com.Google.Android.Play.Core.Review
{
	public class ReviewInfo : Java.Lang.Object
	{
		internal ReviewInfo()
		{
		}
	}

	public interface IReviewManager
	{
		Task RequestReviewFlow();

		Task LaunchReviewFlow(Activity activity, ReviewInfo reviewInfo);
	}

	public static class ReviewManagerFactory
	{
		public static IReviewManager Create(Context context) => new NoReviewManager();

		/// <summary>The activities a review flow was launched on, so a run or a test can read them.</summary>
		public static List<Activity> Launches { get; } = new List<Activity>();

		/// <summary>The request gets a review info; the launch shows nothing and ends with no review made (not successful).</summary>
		class NoReviewManager : IReviewManager
		{
			public Task RequestReviewFlow() => new Task(true, new ReviewInfo());

			public Task LaunchReviewFlow(Activity activity, ReviewInfo reviewInfo)
			{
				lock (Launches)
					Launches.Add(activity);
				return new Task(false, null);
			}
		}
	}
}
