// The host's part of Android (not available here): the Forms pages' alerts, action sheets and prompts shown as the device's dialogs, as Xamarin.Forms' Android platform shows them.
using System;
using System.Linq;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using AlertDialog = Android.App.AlertDialog;
using Device = AndroidDevice.Device;

namespace AndroidHost
{
	static class FormsAlerts
	{
		static readonly object owner = new object();
		static bool subscribed;

		public static void Subscribe()
		{
			if (subscribed)
				return;
			subscribed = true;
			MessagingCenter.Subscribe<Page, AlertArguments>(owner, Page.AlertSignalName, (page, a) =>
			{
				var b = Builder(a.Title, a.Message);
				if (a.Accept != null)
					b.SetPositiveButton(a.Accept, (s, e) => a.SetResult(true));
				b.SetNegativeButton(a.Cancel, (s, e) => a.SetResult(false));
				Show(b, () => a.SetResult(false));
			});
			MessagingCenter.Subscribe<Page, ActionSheetArguments>(owner, Page.ActionSheetSignalName, (page, a) =>
			{
				var items = (a.Destruction == null ? Enumerable.Empty<string>() : new[] { a.Destruction }).Concat(a.Buttons ?? Enumerable.Empty<string>()).ToArray();
				var b = Builder(a.Title, null);
				b.SetItems(items, (s, e) => a.SetResult(items[e.Which]));
				if (a.Cancel != null)
					b.SetNegativeButton(a.Cancel, (s, e) => a.SetResult(a.Cancel));
				Show(b, () => a.SetResult(a.Cancel));
			});
			MessagingCenter.Subscribe<Page, PromptArguments>(owner, Page.PromptSignalName, (page, a) =>
			{
				var activity = Device.CurrentActivity;
				// The prompt's Keyboard and MaxLength go unused here; Xamarin.Forms' Android
				// dialog applies both to its text field.
				var field = new EditText(activity) { Text = a.InitialValue ?? "", Hint = a.Placeholder };
				var b = Builder(a.Title, a.Message).SetView(field);
				b.SetPositiveButton(a.Accept, (s, e) => a.SetResult(field.Text));
				b.SetNegativeButton(a.Cancel, (s, e) => a.SetResult(null));
				Show(b, () => a.SetResult(null));
			});
		}

		static AlertDialog.Builder Builder(string title, string message)
		{
			var b = new AlertDialog.Builder(Device.CurrentActivity);
			if (title != null)
				b.SetTitle(title);
			if (message != null)
				b.SetMessage(message);
			return b;
		}

		static void Show(AlertDialog.Builder builder, Action cancelled)
		{
			var dialog = builder.Create();
			dialog.CancelEvent += (s, e) => cancelled();
			dialog.Show();
		}

		/// <summary>A page on screen is one the platform shows: its alerts are sent (until then Forms keeps them).</summary>
		public static void Shown(Page page)
		{
			if (!page.IsPlatformEnabled)
				page.IsPlatformEnabled = true;
		}
	}
}
