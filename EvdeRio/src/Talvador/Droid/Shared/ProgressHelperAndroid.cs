/*
 * Shows a spinner view on the main thread and returns a handle that hides it again. Dispose hides
 * it, so a using block bounds the spinner's lifetime. A null view gives a handle that does
 * nothing.
 */
using Android.Views;
using Android.Widget;
using Talvador.Core;

namespace Talvador.Droid.Shared
{
    public class ProgressHelperAndroid : IProgressHelper
	{
		/// <summary>
		/// The spinner used by ShowGlobalProgressSpinner. While it is null, that call shows
		/// nothing.
		/// </summary>
		public static View ProgressSpinner;

		public IProgressSpinnerHandle ShowGlobalProgressSpinner()
		{
			return ShowProgressSpinner(ProgressSpinner);
		}

		public static ProgressSpinnerHandle ShowProgressSpinner(View progressSpinner)
		{
			var progressSpinnerHandle = new ProgressSpinnerHandle();

			MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
			{
				if (progressSpinner != null)
				{
					progressSpinner.Visibility = ViewStates.Visible;
					// The view is stored inside the main-thread callback, so HideSpinner only acts
					// once this has run.
					progressSpinnerHandle.progressSpinner = progressSpinner;
					progressSpinner.Focusable = true;
					progressSpinner.ContentDescription = "Loading Indicator";
					progressSpinner.AnnounceForAccessibility("Loading");
				}
			});
			return progressSpinnerHandle;
		}
	}

	public class ProgressSpinnerHandle : IProgressSpinnerHandle
	{
		public View progressSpinner;

		public void HideSpinner()
		{
			MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
			{
				if (progressSpinner != null)
				{
					progressSpinner.Visibility = ViewStates.Gone;
				}
		});
		}

		public void Dispose()
		{
			HideSpinner();
		}
	}
}
