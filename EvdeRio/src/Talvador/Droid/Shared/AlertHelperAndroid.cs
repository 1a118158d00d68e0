/*
 * Shows Android dialogs and fragment alerts on the activity stored in
 * RegisterActivity.CurrentActivity, and does nothing when that slot is null or the activity is
 * finishing. The alerts with buttons return an AlertHandleAndroid. Its TaskCompletionSource is
 * completed with the label of the first button tapped, so callers can await ClickedButtonTask or
 * close the dialog with CloseAlert. Exceptions while building or showing a dialog go to
 * InsightsHelper.Warn, and the returned handle is then null.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Talvador.Core;
using System;
using System.Threading.Tasks;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using AlertDialog = Android.App.AlertDialog;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace Talvador.Droid.Shared
{
	public class RegisterActivity
	{
		/// <summary>
		/// Every helper in this file builds its dialogs and fragment transactions against this
		/// activity, so no alert appears until it is set.
		/// </summary>
		public static AppCompatActivity CurrentActivity;
		public static AppCompatActivity MainActivity;
	}

	public class AlertHelperAndroid : IAlertHelper
	{
		/// <summary>
		/// Id of the view that hosts alert fragments. While it is zero or negative,
		/// DisplayAlertFragment does nothing.
		/// </summary>
		public static int AlertContainerId;

		public void ShowAlert(string title, string message)
		{
			try
			{
				if (RegisterActivity.CurrentActivity != null && !RegisterActivity.CurrentActivity.IsFinishing)
				{
					var alertView = new AlertDialog.Builder(RegisterActivity.CurrentActivity, Resource.Style.AlertDialogCustom);
					// The dialog is cancelable, so back or an outside tap also closes it. The OK
					// handler is empty because the dialog closes itself.
					alertView.SetTitle(title)
						.SetMessage(message)
						.SetCancelable(true)
						.SetPositiveButton("OK", (sender, e) => { });
					alertView.Show();
				}
			}
			catch (Exception ex)
			{
				InsightsHelper.Warn(ex);
			}
		}

		/// <summary>
		/// Builds a dialog from the Alert_center_align layout with a single OK button and shows it
		/// through the handle's constructor. Tapping OK completes ClickedButtonTask with "OK".
		/// </summary>
		public static IAlertHandle ShowCenterAlignedAlert(string title, string message)
		{
			AlertHandleAndroid handle = null;

			try
			{
				if (RegisterActivity.CurrentActivity != null && !RegisterActivity.CurrentActivity.IsFinishing)
				{
					var view = (RegisterActivity.CurrentActivity.GetSystemService(Context.LayoutInflaterService) as LayoutInflater).Inflate(Resource.Layout.Alert_center_align, null);

					var alertTitle = view.FindViewById<TextView>(Resource.Id.alert_title);
					var alertMessage = view.FindViewById<TextView>(Resource.Id.alert_message);
					var alertLayout = view.FindViewById<View>(Resource.Id.alert_layout);
					var alertButton = view.FindViewById<Button>(Resource.Id.alert_button);

					var dialog = new AlertDialog.Builder(RegisterActivity.CurrentActivity, Resource.Style.AlertDialogCustom);
					var builder = dialog.Create();
					dialog.SetCancelable(false);

					alertTitle.Text = title;
					alertTitle.Visibility = String.IsNullOrEmpty(title) ? ViewStates.Gone : ViewStates.Visible;

					alertMessage.Text = message;
					alertLayout.Visibility = ViewStates.Gone;
					alertButton.Visibility = ViewStates.Gone;
					alertButton.Click += (a, b) =>
					{
						if (!handle._clickedButtonTask.Task.IsCompleted)
						{
							handle._clickedButtonTask.SetResult("OK");
						}
						builder.Dismiss();
					};

					dialog.SetView(view);

					dialog.SetPositiveButton("OK", (sender, e) =>
					{
						// This check stops a second tap from calling SetResult on a completed
						// source, which would throw InvalidOperationException.
						if (!handle._clickedButtonTask.Task.IsCompleted)
						{
							handle._clickedButtonTask.SetResult("OK");
						}
					});
					// The click lambdas above read handle when a button is tapped, not when they
					// are created, so they see this instance.
					handle = new AlertHandleAndroid(dialog, new string[] { "OK" });
				}
			}
			catch (Exception ex)
			{
				InsightsHelper.Warn(ex);
			}

			return handle;
		}

		/// <summary>
		/// Shows a non-cancelable dialog and returns a handle whose ClickedButtonTask yields the
		/// tapped label. An empty or null array fails at buttons[0] inside the try, so the result
		/// is then null.
		/// </summary>
		public IAlertHandle ShowAlert(string title, string message, string[] buttons)
		{
			AlertHandleAndroid handle = null;

			try
			{
				if (RegisterActivity.CurrentActivity != null && !RegisterActivity.CurrentActivity.IsFinishing)
				{
					var dialog = new AlertDialog.Builder(RegisterActivity.CurrentActivity, Resource.Style.AlertDialogCustom);
					dialog.SetTitle(title)
						.SetMessage(message);
					dialog.SetCancelable(false);

					// For example, {"No","Yes"} makes No the negative button and Yes the positive
					// one. Labels after the second are ignored.
					if (buttons.Length > 1)
					{
						dialog.SetNegativeButton(buttons[0], (sender, e) =>
						{
							if (!handle._clickedButtonTask.Task.IsCompleted)
							{
								handle._clickedButtonTask.SetResult(buttons[0]);
							}
						});
						dialog.SetPositiveButton(buttons[1], (sender, e) =>
						{
							if (!handle._clickedButtonTask.Task.IsCompleted)
							{
								handle._clickedButtonTask.SetResult(buttons[1]);
							}
						});
					}
					else
					{
						dialog.SetPositiveButton(buttons[0], (sender, e) =>
						{
							if (!handle._clickedButtonTask.Task.IsCompleted)
							{
								handle._clickedButtonTask.SetResult(buttons[0]);
							}
						});
					}

					MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
					{
						handle = new AlertHandleAndroid(dialog, buttons);
					});
				}
			}
			catch (Exception ex)
			{
				InsightsHelper.Warn(ex);
			}

			return handle;
		}

		public class AlertHandleAndroid : IAlertHandle
		{
			Android.App.AlertDialog alertView;
			internal TaskCompletionSource<string> _clickedButtonTask;

			public AlertHandleAndroid(AlertDialog.Builder alertDialog, string[] buttons)
			{
				_clickedButtonTask = new TaskCompletionSource<string>();
				// Show both creates and displays the dialog. The dialog is kept so that CloseAlert
				// can dismiss it.
				alertView = alertDialog.Show();
			}

			public void CloseAlert()
			{
				alertView?.Dismiss();
			}

			public Task<string> ClickedButtonTask
			{
				get
				{
					return _clickedButtonTask.Task;
				}
			}
		}

		/// <summary>
		/// Replaces whatever is in the alert container with this fragment. It then raises the
		/// container above its siblings so the alert draws on top.
		/// </summary>
		public static void DisplayAlertFragment(Fragment fragment)
		{
			if (AlertContainerId > 0)
			{
				var mainActivity = RegisterActivity.CurrentActivity;
				if (mainActivity != null && !mainActivity.IsFinishing)
				{
					mainActivity.SupportFragmentManager.BeginTransaction()
						.Replace(AlertContainerId, fragment)
						.Commit();
				}

				var mainView = mainActivity?.FindViewById(AlertContainerId);
				mainView?.BringToFront();
			}
		}

		/// <summary>
		/// Removes the fragment in its own transaction. This is skipped when no live activity is
		/// stored.
		/// </summary>
		public static void RemoveAlertFragment(Fragment fragment)
		{
			var mainActivity = RegisterActivity.CurrentActivity;
			if (mainActivity != null && !mainActivity.IsFinishing)
			{
				mainActivity.SupportFragmentManager.BeginTransaction()
					.Remove(fragment)
					.Commit();
			}
		}
	}
}
