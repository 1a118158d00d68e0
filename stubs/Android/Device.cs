// Stand-in for the Android device (not available here): the entry point a host program drives (UI loop, activity stack, dialogs, toasts, storage, taps).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace AndroidDevice {

	/// <summary>
	/// The device as a host sees it. The thread that calls Attach (or first runs the loop) is the
	/// UI thread: posted work, activity lifecycle calls and awaits in the app's handlers run on it
	/// while the host runs the loop (RunUntilIdle, RunFor).
	/// </summary>
	public static class Device {
		/// <summary>The folder holding the device's storage (caches, files, shared preferences). Default: a folder under the temp dir.</summary>
		public static string DataRoot { get => Storage.Root; set => Storage.Root = value; }

		/// <summary>The folder holding the app's Resources/ (default: Resources/ beside the app).</summary>
		public static string ResourcesRoot { get => Android.Content.Res.Resources.Root; set => Android.Content.Res.Resources.Root = value; }

		/// <summary>Tablet resources (values-sw600dp, layout-sw600dp) and display.</summary>
		public static bool Tablet { get => Android.Content.Res.Resources.Tablet; set => Android.Content.Res.Resources.Tablet = value; }

		/// <summary>Makes the calling thread the UI thread (installs the synchronization context on it).</summary>
		public static void Attach () => UiLoop.Attach ();

		/// <summary>Runs posted work until nothing is due, no async handler is open and no tracked task is pending. False on timeout.</summary>
		public static bool RunUntilIdle (int timeoutMillis = 30000, int idleDelayMillis = 0) => UiLoop.RunUntilIdle (timeoutMillis, idleDelayMillis);

		/// <summary>Runs posted work as it falls due for the given time (delayed posts included).</summary>
		public static void RunFor (int millis) => UiLoop.RunFor (millis);

		/// <summary>Runs an action on the UI thread through the loop (posted, then the loop run until idle).</summary>
		public static void Post (Action action, long delayMillis = 0) => UiLoop.Post (action, delayMillis);

		/// <summary>Counts a task as open work for RunUntilIdle.</summary>
		public static void Track (Task task) => UiLoop.Track (task);

		/// <summary>Errors thrown by posted work or lifecycle calls since the last call (cleared).</summary>
		public static IList<Exception> TakeErrors ()
		{
			lock (UiLoop.Errors) {
				var e = UiLoop.Errors.ToList ();
				UiLoop.Errors.Clear ();
				return e;
			}
		}

		/// <summary>Starts an activity as the launcher would (posted; run the loop to see it).</summary>
		public static void StartActivity (Type activity, Intent intent = null)
		{
			intent ??= new Intent (Application.Context, activity);
			if (intent.Component == null)
				intent.SetComponent (new ComponentName (Application.Context, activity));
			Application.Context.StartActivity (intent);
		}

		/// <summary>The activity stack, bottom first (finishing ones included until destroyed).</summary>
		public static IReadOnlyList<Activity> Activities => ActivityStack.Activities;

		/// <summary>The top activity that is not finishing.</summary>
		public static Activity CurrentActivity => ActivityStack.Top;

		/// <summary>Intents the app sent outside itself (browser, dialer...).</summary>
		public static IReadOnlyList<Intent> ExternalIntents { get { lock (ActivityStack.External) return ActivityStack.External.ToList (); } }

		/// <summary>Dialogs shown now, bottom first (title, message, buttons on Dialog.DeviceTitle/DeviceMessage/DeviceButtons).</summary>
		public static IReadOnlyList<Dialog> Dialogs => Dialog.Shown.ToList ();

		/// <summary>Toasts shown since the last call (cleared).</summary>
		public static IList<string> TakeToasts ()
		{
			lock (Toast.Shown) {
				var t = Toast.Shown.Select (x => x.Text).ToList ();
				Toast.Shown.Clear ();
				return t;
			}
		}

		/// <summary>Presses the button (or list item) with this text on the top dialog that has one. False if none.</summary>
		public static bool PressDialogButton (string text)
		{
			foreach (var d in Dialog.Shown.AsEnumerable ().Reverse ().ToList ()) {
				var b = d.DeviceButtons.Concat (d.DeviceItems).FirstOrDefault (x => string.Equals (x.Key, text, StringComparison.OrdinalIgnoreCase));
				if (b.Value != null) {
					b.Value ();
					return true;
				}
			}
			return false;
		}

		/// <summary>Dismisses the top dialog (as a tap outside / cancel would).</summary>
		public static bool DismissDialog ()
		{
			var d = Dialog.Shown.LastOrDefault ();
			d?.Cancel ();
			return d != null;
		}

		/// <summary>The back key: the top dialog, else the top activity's OnBackPressed.</summary>
		public static void Back () => ActivityStack.Back ();

		/// <summary>The root views on screen, bottom first: the top activity's window, then each shown dialog's.</summary>
		public static IReadOnlyList<View> Screen ()
		{
			var list = new List<View> ();
			if (CurrentActivity is Activity a)
				list.Add (a.Window.DecorView);
			foreach (var d in Dialog.Shown.ToList ())
				list.Add (d.Window.DecorView);
			return list;
		}

		/// <summary>A tap on a view: a list row is an item click of its list, anything else PerformClick; a disabled view takes none.</summary>
		public static bool Tap (View view)
		{
			if (view?.Enabled == false)
				return false;
			if (view?.Parent is AdapterView list && list.RawAdapter != null)
				return list.PerformItemClick (view, list.IndexOfChild (view), list.GetItemIdAtPosition (list.IndexOfChild (view)));
			return view?.PerformClick () ?? false;
		}

		/// <summary>Types text into a field: focus, then the text set (change events raised).</summary>
		public static void Type (TextView field, string text)
		{
			field.RequestFocus ();
			field.Text = text;
		}

		/// <summary>The rows a view offers to choose from: a spinner's or a suggestion field's dropdown, a list's items.</summary>
		public static IList<View> Items (View view) => view switch {
			AbsSpinner s => s.DropDownViews (),
			AutoCompleteTextView t => t.DropDownViews (),
			ViewGroup g when g is AdapterView => Enumerable.Range (0, g.ChildCount).Select (g.GetChildAt).ToList (),
			_ => new List<View> (),
		};

		/// <summary>Chooses item n: a spinner selects it, a suggestion field takes it, a number picker turns to it, a list gets an item click.</summary>
		public static bool ChooseItem (View view, int n)
		{
			switch (view) {
			case AbsSpinner s:
				s.SetSelection (n);
				return true;
			case AutoCompleteTextView t:
				t.ChooseItem (n);
				return true;
			case NumberPicker p when n >= 0 && p.MinValue + n <= p.MaxValue:
				p.Value = p.MinValue + n;
				return true;
			case ExpandableListView e:
				return e.PerformItemClick (e.GetChildAt (n), n, n);
			case AdapterView l:
				return l.PerformItemClick (l.GetChildAt (n), n, l.GetItemIdAtPosition (n));
			}
			return false;
		}

		/// <summary>The name of a resource id ("content_frame", "android:content"), or null.</summary>
		public static string IdName (int id)
		{
			var n = Android.Content.Res.Resources.Device.NameOf (id);
			return n == null ? null : n.Value.type.StartsWith ("android:") ? "android:" + n.Value.name : n.Value.name;
		}

		/// <summary>Announcements made for accessibility since the last call (cleared).</summary>
		public static IList<string> TakeAnnouncements ()
		{
			var a = View.Announcements.ToList ();
			View.Announcements.Clear ();
			return a;
		}

		/// <summary>Sends a broadcast to the registered receivers (as the system would, e.g. a network change).</summary>
		public static void SendBroadcast (Intent intent) => Application.Context.SendBroadcast (intent);

		/// <summary>Delivers a link as the system does for a tapped link or a notification's: a VIEW intent to the activity whose manifest filter takes it.</summary>
		public static void OpenLink (string uri)
		{
			var intent = new Intent (Intent.ActionView, Android.Net.Uri.Parse (uri));
			intent.AddFlags (ActivityFlags.NewTask);
			Application.Context.StartActivity (intent);
		}

		/// <summary>The calls the app made into Java SDKs (which don't run here) since the start, oldest first.</summary>
		public static IReadOnlyList<Android.Runtime.JavaCall> JavaCalls { get { lock (Android.Runtime.JNIEnv.Calls) return Android.Runtime.JNIEnv.Calls.ToList (); } }

		/// <summary>
		/// A Java SDK's callback, as the SDK delivers it (posted to the UI thread): the method with this Java name on the latest
		/// object the app handed to Java that implements it; an SDK object or list of them the method takes is made from
		/// the given getter answers ("getTitle" -> "Sale"), one dictionary an object. False if no object implements it.
		/// </summary>
		public static bool SdkCallback (string javaMethod, IList<IDictionary<string, string>> objects)
		{
			if (Android.Runtime.JNIEnv.FindCallback (javaMethod) is not var (method, target))
				return false;
			var make = typeof (Android.Runtime.JNIEnv).GetMethod (nameof (Android.Runtime.JNIEnv.MakeJavaObject))!;
			var next = 0;
			var args = method.GetParameters ().Select (p => {
				var t = p.ParameterType;
				var element = t.IsGenericType && t.GetGenericArguments () is { Length: 1 } g && typeof (Android.Runtime.IJavaObject).IsAssignableFrom (g [0]) ? g [0] : null;
				if (element != null && t.IsAssignableFrom (typeof (Android.Runtime.JavaList<>).MakeGenericType (element))) {
					var list = (System.Collections.IList) Activator.CreateInstance (typeof (List<>).MakeGenericType (element))!;
					foreach (var o in objects.Skip (next))
						list.Add (make.MakeGenericMethod (element).Invoke (null, new object [] { o }));
					next = objects.Count;
					return Activator.CreateInstance (typeof (Android.Runtime.JavaList<>).MakeGenericType (element), list);
				}
				if (typeof (Android.Runtime.IJavaObject).IsAssignableFrom (t) && t.IsClass)
					return make.MakeGenericMethod (t).Invoke (null, new object? [] { next < objects.Count ? objects [next++] : null });
				return t.IsValueType ? Activator.CreateInstance (t) : null;
			}).ToArray ();
			Post (() => method.Invoke (target, args));
			return true;
		}

		/// <summary>
		/// A UI test's Invoke (Xamarin.UITest's app.Invoke): the current activity's method exported to Java under this name,
		/// called with the argument; its answer. False if the activity exports none.
		/// </summary>
		public static bool Invoke (string javaMethod, string argument, out object answer)
		{
			answer = null;
			var activity = CurrentActivity;
			var method = activity?.GetType ().GetMethods ().FirstOrDefault (m => m.GetCustomAttributes (typeof (Java.Interop.ExportAttribute), true).Cast<Java.Interop.ExportAttribute> ().Any (e => e.Name == javaMethod));
			if (method == null)
				return false;
			answer = method.Invoke (activity, method.GetParameters ().Length == 0 ? null : new object [] { argument });
			return true;
		}

		/// <summary>Forgets the activities, dialogs and toasts (a fresh start in the same process).</summary>
		public static void Reset ()
		{
			lock (Android.Runtime.JNIEnv.Calls)
				Android.Runtime.JNIEnv.Calls.Clear ();
			ActivityStack.Reset ();
			TakeToasts ();
			TakeErrors ();
		}
	}
}
