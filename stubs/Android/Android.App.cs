// Stand-in for the Android platform (device not available here): Android.App, the application, activities run through their lifecycle on the device's stack, and dialogs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;

namespace Android.App {

	public enum Result {
		Canceled = 0,
		FirstUser = 1,
		Ok = -1,
		/// <summary>
		/// HasErrors is an extra value in this stub; Android's activity results define only
		/// Canceled, Ok and FirstUser.
		/// </summary>
		HasErrors = 2,
	}

	[Flags]
	public enum PopBackStackFlags {
		None = 0,
		Inclusive = 1,
	}

	[Register ("android/app/Application", DoNotGenerateAcw = true)]
	public partial class Application : ContextWrapper {
		static Application current;

		protected Application (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { current = this; }
		public Application () { current = this; }

		internal static Application Current => current;

		/// <summary>The application's context (the Application, or a plain context before one is made).</summary>
		public static Context Context => (Context) current ?? DeviceContext.Instance;

		public static System.Threading.SynchronizationContext SynchronizationContext => UiLoop.Context;

		internal static string PackageNameOf ()
		{
			var type = current?.GetType ();
			foreach (var a in type?.GetCustomAttributes (typeof (ApplicationAttribute), false) ?? Array.Empty<object> ()) {
				var name = ((ApplicationAttribute) a).Name;
				if (!string.IsNullOrEmpty (name) && name.LastIndexOf ('.') > 0)
					return name.Substring (0, name.LastIndexOf ('.'));
			}
			return "com.evderio.android";
		}

		public virtual void OnCreate () { }
		public virtual void OnTerminate () { }
		public virtual void OnLowMemory () { }
		public virtual void OnTrimMemory (TrimMemory level) { }
		public virtual void OnConfigurationChanged (Configuration newConfig) { }

		internal readonly List<IActivityLifecycleCallbacks> Callbacks = new List<IActivityLifecycleCallbacks> ();

		public void RegisterActivityLifecycleCallbacks (IActivityLifecycleCallbacks callback) { if (callback != null) Callbacks.Add (callback); }
		public void UnregisterActivityLifecycleCallbacks (IActivityLifecycleCallbacks callback) => Callbacks.Remove (callback);

		public interface IActivityLifecycleCallbacks : IJavaObject, IJavaPeerable {
			void OnActivityCreated (Activity activity, Bundle savedInstanceState);
			void OnActivityStarted (Activity activity);
			void OnActivityResumed (Activity activity);
			void OnActivityPaused (Activity activity);
			void OnActivityStopped (Activity activity);
			void OnActivitySaveInstanceState (Activity activity, Bundle outState);
			void OnActivityDestroyed (Activity activity);
		}
	}

	public enum TrimMemory { Complete = 80, Moderate = 60, Background = 40, UiHidden = 20, RunningCritical = 15, RunningLow = 10, RunningModerate = 5 }

	/// <summary>The context handed out before the app's Application exists.</summary>
	sealed class DeviceContext : ContextWrapper {
		internal static readonly DeviceContext Instance = new DeviceContext ();
	}

	/// <summary>An activity: made by the device when started, run through its lifecycle on the device's stack.</summary>
	[Register ("android/app/Activity", DoNotGenerateAcw = true)]
	public partial class Activity : ContextThemeWrapper {
		Window window;
		Intent intent;
		internal Activity Caller;
		internal int RequestCode = -1;
		internal Result ResultCode = Result.Canceled;
		internal Intent ResultData;
		internal ActivityState State;
		internal bool PauseDue; // finished while resumed, not yet paused

		protected Activity (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Activity () { }

		public virtual Intent Intent { get => intent; set => intent = value; }
		public Application Application => Application.Current;
		public override Context BaseContext => Application.Current ?? (Context) this;
		public virtual Window Window => window ??= new Window (this, false);
		public virtual IWindowManager WindowManager => Android.Views.WindowManagerImpl.Instance;
		public virtual LayoutInflater LayoutInflater => LayoutInflater.From (this);
		public virtual MenuInflater MenuInflater => new MenuInflater (this);
		public virtual View CurrentFocus => Window.DecorView.FindFocus ();
		public virtual bool IsFinishing => State >= ActivityState.Finishing;
		public virtual bool IsDestroyed => State == ActivityState.Destroyed;
		/// <summary>
		/// Always false in this stub; Android returns true while an activity is being destroyed to
		/// be recreated for a configuration change.
		/// </summary>
		public virtual bool IsChangingConfigurations => false;
		public virtual bool IsTaskRoot => ActivityStack.Activities.FirstOrDefault () == this;
		public virtual ComponentName CallingActivity => Caller == null ? null : new ComponentName (this, Caller.GetType ());
		public virtual ScreenOrientation RequestedOrientation { get; set; }
		/// <summary>
		/// Null for every activity in this stub, unlike Android, which returns the framework action
		/// bar when the theme gives the window one.
		/// </summary>
		public virtual ActionBar ActionBar => null;
		// The framework fragment manager (named apart from AndroidX's FragmentManager so files importing both stay unambiguous).
		public virtual FrameworkFragmentManager FragmentManager => new FrameworkFragmentManager (this);
		public virtual ComponentName ComponentName => new ComponentName (this, GetType ());
		public virtual string LocalClassName => GetType ().Name;

		string title;
		public string Title { get => title ?? ActivityStack.LabelOf (GetType ()); set => title = value; }
		public Java.Lang.ICharSequence TitleFormatted { get => new Java.Lang.String (Title); set => title = value?.ToString (); }
		public virtual void SetTitle (int titleId) => Title = GetString (titleId);

		// Lifecycle, called by the device

		protected virtual void OnCreate (Bundle savedInstanceState) { }
		protected virtual void OnPostCreate (Bundle savedInstanceState) { }
		protected virtual void OnStart () { }
		protected virtual void OnRestart () { }
		protected virtual void OnResume () { }
		protected virtual void OnPostResume () { }
		protected virtual void OnPause () { }
		protected virtual void OnStop () { }
		protected virtual void OnDestroy () { }
		protected virtual void OnNewIntent (Intent intent) { }
		protected virtual void OnSaveInstanceState (Bundle outState) { }
		protected virtual void OnRestoreInstanceState (Bundle savedInstanceState) { }
		protected virtual void OnActivityResult (int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
		protected virtual void OnUserLeaveHint () { }
		protected virtual void OnTitleChanged (Java.Lang.ICharSequence title, Android.Graphics.Color color) { }
		protected virtual void AttachBaseContext2 (Context @base) { }

		public virtual void OnBackPressed () => Finish ();
		public virtual void OnConfigurationChanged (Configuration newConfig) { }
		public virtual void OnAttachedToWindow () { }
		public virtual void OnDetachedFromWindow () { }
		public virtual void OnWindowFocusChanged (bool hasFocus) { }
		public virtual void OnUserInteraction () { }
		public virtual void OnLowMemory () { }
		public virtual void OnContentChanged () { }
		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, [GeneratedEnum] Permission [] grantResults) { }
		public virtual bool OnCreateOptionsMenu (IMenu menu) => true;
		public virtual bool OnPrepareOptionsMenu (IMenu menu) => true;
		public virtual bool OnOptionsItemSelected (IMenuItem item) => false;
		public virtual void OnOptionsMenuClosed (IMenu menu) { }
		public virtual bool OnMenuItemSelected (int featureId, IMenuItem item) => OnOptionsItemSelected (item);
		/// <summary>
		/// In this stub Back acts at key down and OnBackPressed runs at once, whereas Android only
		/// starts tracking the key here and calls OnBackPressed on key up.
		/// </summary>
		public virtual bool OnKeyDown ([GeneratedEnum] Keycode keyCode, KeyEvent e) { if (keyCode == Keycode.Back) { OnBackPressed (); return true; } return false; }
		public virtual bool OnKeyUp ([GeneratedEnum] Keycode keyCode, KeyEvent e) => false;
		public virtual bool DispatchTouchEvent (MotionEvent ev) { OnUserInteraction (); return Window.DecorView.DispatchTouchEvent (ev); }
		/// <summary>
		/// Returns false in this stub without passing the key to the focused view or to OnKeyDown,
		/// unlike Android's key dispatch.
		/// </summary>
		public virtual bool DispatchKeyEvent (KeyEvent e) => false;
		public virtual bool OnTouchEvent (MotionEvent e) => false;
		public virtual void OnCreateContextMenu (IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo) { }
		public virtual bool OnContextItemSelected (IMenuItem item) => false;
		public virtual bool OnSearchRequested () => false;

		internal void DoCreate (Bundle b) { OnCreate (b); }
		internal void DoPostCreate (Bundle b) { OnPostCreate (b); }
		internal void DoStart () => OnStart ();
		internal void DoRestart () => OnRestart ();
		internal void DoResume () => OnResume ();
		internal void DoPostResume () => OnPostResume ();
		internal void DoPause () => OnPause ();
		internal void DoStop () => OnStop ();
		internal void DoDestroy () => OnDestroy ();
		internal void DoNewIntent (Intent i) => OnNewIntent (i);
		internal void DoActivityResult (int requestCode, Result resultCode, Intent data) => OnActivityResult (requestCode, resultCode, data);

		// Content

		public virtual void SetContentView (int layoutResID)
		{
			var content = Window.ContentParent;
			content.RemoveAllViews ();
			LayoutInflater.Inflate (layoutResID, content, true);
			OnContentChanged ();
		}

		public virtual void SetContentView (View view)
		{
			var content = Window.ContentParent;
			content.RemoveAllViews ();
			content.AddView (view);
			OnContentChanged ();
		}

		public virtual void SetContentView (View view, ViewGroup.LayoutParams @params)
		{
			view.LayoutParameters = @params;
			SetContentView (view);
		}

		public virtual void AddContentView (View view, ViewGroup.LayoutParams @params) => Window.ContentParent.AddView (view, @params);

		public virtual View FindViewById (int id) => Window.DecorView.FindViewById (id);
		public T FindViewById<T> (int id) where T : View => FindViewById (id) as T;
		public T RequireViewById<T> (int id) where T : View => FindViewById<T> (id) ?? throw new Java.Lang.IllegalArgumentException ("ID does not reference a View inside this Activity");

		// Starting and finishing

		public override void StartActivity (Intent intent) => ActivityStack.Start (this, intent, -1, null);
		public override void StartActivity (Intent intent, Bundle options) => ActivityStack.Start (this, intent, -1, options);
		public virtual void StartActivityForResult (Intent intent, int requestCode) => ActivityStack.Start (this, intent, requestCode, null);
		public virtual void StartActivityForResult (Intent intent, int requestCode, Bundle options) => ActivityStack.Start (this, intent, requestCode, options);
		public void StartActivityForResult (Type activityType, int requestCode) => StartActivityForResult (new Intent (this, activityType), requestCode);

		public void SetResult ([GeneratedEnum] Result resultCode) { ResultCode = resultCode; ResultData = null; }
		public void SetResult ([GeneratedEnum] Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }

		public virtual void Finish () => ActivityStack.Finish (this);
		/// <summary>
		/// In this stub every activity on the stack finishes, including those above this one.
		/// Android finishes this activity and the ones below it in the task that share its
		/// affinity.
		/// </summary>
		public virtual void FinishAffinity () { foreach (var a in ActivityStack.Activities.ToList ()) a.Finish (); }
		/// <summary>
		/// In this stub this only finishes the activities; there is no task to remove.
		/// </summary>
		public virtual void FinishAndRemoveTask () => FinishAffinity ();
		public virtual void FinishActivity (int requestCode) { foreach (var a in ActivityStack.Activities.Where (a => a.Caller == this && a.RequestCode == requestCode).ToList ()) a.Finish (); }
		/// <summary>
		/// Returns false and moves nothing in this stub, whereas Android moves the task behind
		/// others and returns true when it can.
		/// </summary>
		public virtual bool MoveTaskToBack (bool nonRoot) => false;
		/// <summary>
		/// Does nothing in this stub; Android destroys the activity and creates a new instance of
		/// it.
		/// </summary>
		public virtual void Recreate () { }

		public virtual void OverridePendingTransition (int enterAnim, int exitAnim) { }
		/// <summary>
		/// Does nothing in this stub, so OnPrepareOptionsMenu is not called again as it is on
		/// Android.
		/// </summary>
		public virtual void InvalidateOptionsMenu () { }
		public virtual void CloseOptionsMenu () { }
		public virtual void OpenOptionsMenu () { }
		/// <summary>
		/// Ignored in this stub: a long press never opens a context menu, so OnCreateContextMenu is
		/// never called.
		/// </summary>
		public virtual void RegisterForContextMenu (View view) { }
		/// <summary>
		/// In this stub every permission is reported granted on a later turn of the UI loop,
		/// without asking. Android asks the user and can report denials.
		/// </summary>
		public virtual void RequestPermissions (string [] permissions, int requestCode)
		{
			UiLoop.Post (() => OnRequestPermissionsResult (requestCode, permissions, permissions.Select (_ => Permission.Granted).ToArray ()), 0);
		}
		/// <summary>
		/// Always false in this stub, so the app is never told to show a rationale.
		/// </summary>
		public virtual bool ShouldShowRequestPermissionRationale (string permission) => false;
		/// <summary>
		/// Always true in this stub, and the window is left unchanged.
		/// </summary>
		public bool RequestWindowFeature ([GeneratedEnum] WindowFeatures featureId) => true;

		public void RunOnUiThread (Action action)
		{
			if (UiLoop.IsUiThread)
				action ();
			else
				UiLoop.Post (action, 0);
		}

		public void RunOnUiThread (Java.Lang.IRunnable action) => RunOnUiThread (action.Run);

		/// <summary>
		/// Does nothing in this stub; Android creates the managed dialog through OnCreateDialog and
		/// shows it.
		/// </summary>
		public void ShowDialog (int id) { }
	}

	/// <summary>The framework (non-AndroidX) fragment manager: the app only asks it to rebuild the options menu.</summary>
	[Register ("android/app/FragmentManager", DoNotGenerateAcw = true)]
	public partial class FrameworkFragmentManager : Java.Lang.Object {
		readonly Activity activity;
		internal FrameworkFragmentManager (Activity activity) { this.activity = activity; }
		public void InvalidateOptionsMenu () => activity.InvalidateOptionsMenu ();
	}

	enum ActivityState { New, Created, Started, Resumed, Paused, Stopped, Finishing, Destroyed }

	/// <summary>The device's activity stack: starts, results and finishes, with the lifecycle calls Android makes.</summary>
	static class ActivityStack {
		static readonly List<Activity> stack = new List<Activity> ();
		internal static readonly List<Intent> External = new List<Intent> ();

		internal static IReadOnlyList<Activity> Activities { get { lock (stack) return stack.ToList (); } }
		internal static Activity Top { get { lock (stack) return stack.LastOrDefault (a => a.State < ActivityState.Finishing); } }

		static IEnumerable<Application.IActivityLifecycleCallbacks> Callbacks => Application.Current?.Callbacks.ToList () ?? new List<Application.IActivityLifecycleCallbacks> ();

		internal static string LabelOf (Type type) => (type.GetCustomAttribute<ActivityAttribute> ()?.Label) ?? type.Name;

		static IEnumerable<Assembly> AppAssemblies ()
		{
			var app = Application.Current?.GetType ().Assembly;
			if (app != null)
				yield return app;
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies ())
				if (a != app && !a.IsDynamic)
					yield return a;
		}

		/// <summary>The activity type an intent names: its component, or an activity whose intent filter takes its action.</summary>
		internal static Type Resolve (Intent intent)
		{
			if (intent.Component?.Type != null)
				return intent.Component.Type;
			if (intent.Component?.ClassName is string cls) {
				foreach (var asm in AppAssemblies ()) {
					var t = asm.GetType (cls, false);
					if (t != null)
						return t;
					foreach (var type in SafeTypes (asm))
						if (type.GetCustomAttribute<ActivityAttribute> ()?.Name == cls)
							return type;
				}
			}
			if (intent.Action == null)
				return null;
			if (AppManifest.Components ("activity", intent).FirstOrDefault () is Type declared)
				return declared;
			var app = Application.Current?.GetType ().Assembly;
			if (app == null)
				return null;
			foreach (var type in SafeTypes (app)) {
				if (!typeof (Activity).IsAssignableFrom (type) || type.IsAbstract)
					continue;
				foreach (var f in type.GetCustomAttributes<IntentFilterAttribute> ()) {
					if (f.Actions == null || !f.Actions.Contains (intent.Action))
						continue;
					if (f.DataScheme != null && intent.Data?.Scheme != f.DataScheme)
						continue;
					if (f.DataHost != null && intent.Data?.Host != f.DataHost)
						continue;
					return type;
				}
			}
			return null;
		}

		static IEnumerable<Type> SafeTypes (Assembly asm)
		{
			try {
				return asm.GetTypes ();
			} catch (ReflectionTypeLoadException e) {
				return e.Types.Where (t => t != null);
			}
		}

		internal static void Start (Context from, Intent intent, int requestCode, Bundle options)
		{
			if (intent == null)
				return;
			var caller = from as Activity;
			var type = Resolve (intent);
			if (type == null || !typeof (Activity).IsAssignableFrom (type)) {
				// Not one of the app's activities (a browser, the dialer...): kept for the host to show.
				lock (External)
					External.Add (intent);
				return;
			}
			UiLoop.Post (() => Launch (type, new Intent (intent), caller, requestCode), 0);
		}

		static void Launch (Type type, Intent intent, Activity caller, int requestCode)
		{
			var top = Top;
			var singleTop = (intent.Flags & ActivityFlags.SingleTop) != 0 || type.GetCustomAttribute<ActivityAttribute> ()?.LaunchMode == LaunchMode.SingleTop;
			var singleTask = type.GetCustomAttribute<ActivityAttribute> ()?.LaunchMode is LaunchMode.SingleTask or LaunchMode.SingleInstance;

			if ((intent.Flags & ActivityFlags.ClearTask) != 0 && (intent.Flags & ActivityFlags.NewTask) != 0) {
				foreach (var a in Activities)
					Remove (a, true);
				top = null;
			} else if ((intent.Flags & ActivityFlags.ClearTop) != 0 || singleTask) {
				var existing = Activities.LastOrDefault (a => a.GetType () == type && a.State < ActivityState.Finishing);
				if (existing != null) {
					foreach (var a in Activities.Where (a => a != existing && Index (a) > Index (existing)).Reverse ())
						Remove (a, true);
					if (singleTop || singleTask) {
						Deliver (existing, intent);
						return;
					}
					Remove (existing, true);
					top = Top;
				}
			}
			if (singleTop && top != null && top.GetType () == type) {
				Deliver (top, intent);
				return;
			}

			if (top != null && top.State == ActivityState.Resumed)
				Pause (top);
			// As Android does: an activity that finished while resumed is paused before the next one resumes.
			foreach (var f in Activities.Where (a => a.PauseDue)) {
				f.PauseDue = false;
				f.DoPause ();
				foreach (var c in Callbacks) c.OnActivityPaused (f);
			}

			Activity activity;
			try {
				activity = (Activity) Activator.CreateInstance (type, true);
			} catch (Exception e) {
				throw new InvalidOperationException ("device: could not make activity " + type, e);
			}
			activity.Intent = intent;
			activity.Caller = requestCode >= 0 ? caller : null;
			activity.RequestCode = requestCode;
			lock (stack)
				stack.Add (activity);
			try {
				// savedInstanceState is always null in this stub. No state is ever saved, and
				// OnSaveInstanceState and OnRestoreInstanceState are never called, unlike Android,
				// which saves state when an activity stops and passes it back on re-creation.
				activity.DoCreate (null);
				// An activity that finished in its OnCreate keeps its finishing state: it is neither started nor resumed.
				if (activity.State < ActivityState.Finishing)
					activity.State = ActivityState.Created;
				foreach (var c in Callbacks) c.OnActivityCreated (activity, null);
				if (activity.State >= ActivityState.Finishing)
					return;
				activity.DoStart ();
				activity.State = ActivityState.Started;
				foreach (var c in Callbacks) c.OnActivityStarted (activity);
				activity.DoPostCreate (null);
				activity.DoResume ();
				activity.State = ActivityState.Resumed;
				foreach (var c in Callbacks) c.OnActivityResumed (activity);
				activity.DoPostResume ();
				activity.Window.Decor.DispatchAttach (true);
			} finally {
				// The activity under one that finished at once is not stopped: it is resumed when that one goes.
				if (top != null && top != activity && top.State == ActivityState.Paused && activity.State < ActivityState.Finishing)
					Stop (top);
			}
		}

		static int Index (Activity a) { lock (stack) return stack.IndexOf (a); }

		static void Deliver (Activity a, Intent intent)
		{
			var resumed = a.State == ActivityState.Resumed;
			if (resumed)
				Pause (a);
			a.DoNewIntent (intent);
			Bring (a);
		}

		static void Pause (Activity a)
		{
			a.DoPause ();
			a.State = ActivityState.Paused;
			foreach (var c in Callbacks) c.OnActivityPaused (a);
		}

		static void Stop (Activity a)
		{
			a.DoStop ();
			a.State = ActivityState.Stopped;
			foreach (var c in Callbacks) c.OnActivityStopped (a);
		}

		/// <summary>Brings a paused or stopped activity back to the front.</summary>
		static void Bring (Activity a)
		{
			if (a.State == ActivityState.Stopped) {
				a.DoRestart ();
				a.DoStart ();
				a.State = ActivityState.Started;
				foreach (var c in Callbacks) c.OnActivityStarted (a);
			}
			if (a.State != ActivityState.Resumed) {
				a.DoResume ();
				a.State = ActivityState.Resumed;
				foreach (var c in Callbacks) c.OnActivityResumed (a);
				a.DoPostResume ();
			}
		}

		static void Remove (Activity a, bool silently)
		{
			if (a.State == ActivityState.Destroyed)
				return;
			if (a.State == ActivityState.Resumed)
				Pause (a);
			if (a.State is ActivityState.Paused or ActivityState.Started or ActivityState.Created)
				Stop (a);
			a.State = ActivityState.Finishing;
			a.DoDestroy ();
			// Its window goes: the views still in it are detached.
			a.Window.Decor.DispatchAttach (false);
			a.State = ActivityState.Destroyed;
			foreach (var c in Callbacks) c.OnActivityDestroyed (a);
			foreach (var d in Dialog.Shown.Where (d => d.Context == a).ToList ())
				Dialog.Shown.Remove (d);
			lock (stack)
				stack.Remove (a);
		}

		internal static void Finish (Activity a)
		{
			if (a.State >= ActivityState.Finishing)
				return;
			a.PauseDue = a.State == ActivityState.Resumed;
			// Finished in its OnCreate: never started, so neither paused nor stopped; destroyed, and the one under it resumed.
			var wasCreated = a.State != ActivityState.New;
			a.State = ActivityState.Finishing;
			UiLoop.Post (() => {
				if (wasCreated && (a.PauseDue || Top == null || Index (a) > Index (Top))) {
					a.PauseDue = false;
					a.DoPause ();
					foreach (var c in Callbacks) c.OnActivityPaused (a);
				}
				lock (stack)
					stack.Remove (a);
				var next = Top;
				if (next != null && next.State != ActivityState.Resumed) {
					if (a.Caller == next && a.RequestCode >= 0)
						next.DoActivityResult (a.RequestCode, a.ResultCode, a.ResultData);
					Bring (next);
				} else if (a.Caller != null && a.RequestCode >= 0 && a.Caller.State < ActivityState.Finishing) {
					a.Caller.DoActivityResult (a.RequestCode, a.ResultCode, a.ResultData);
				}
				if (wasCreated)
					a.DoStop ();
				a.DoDestroy ();
				a.Window.Decor.DispatchAttach (false);
				a.State = ActivityState.Destroyed;
				if (wasCreated)
					foreach (var c in Callbacks) c.OnActivityStopped (a);
				foreach (var c in Callbacks) c.OnActivityDestroyed (a);
				foreach (var d in Dialog.Shown.Where (d => d.Context == a).ToList ())
					Dialog.Shown.Remove (d);
			}, 0);
		}

		/// <summary>The back key: the top dialog's, or the top activity's OnBackPressed.</summary>
		internal static void Back ()
		{
			var dialog = Dialog.Shown.LastOrDefault ();
			if (dialog != null) {
				dialog.OnBackPressed ();
				return;
			}
			Top?.OnBackPressed ();
		}

		internal static void Reset ()
		{
			foreach (var a in Activities.AsEnumerable ().Reverse ())
				try { Remove (a, true); } catch (Exception) { }
			lock (stack)
				stack.Clear ();
			Dialog.Shown.Clear ();
			lock (External)
				External.Clear ();
		}
	}

	/// <summary>A dialog; shown ones are kept on the device (Dialog.Shown) with their title, message and buttons.</summary>
	[Register ("android/app/Dialog", DoNotGenerateAcw = true)]
	public partial class Dialog : Java.Lang.Object, IDialogInterface, Android.Views.Window.ICallback {
		internal static readonly List<Dialog> Shown = new List<Dialog> ();
		Window window;
		bool created;

		protected Dialog (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Dialog (Context context) { Context = context; }
		public Dialog (Context context, int themeResId) { Context = context; }
		protected Dialog (Context context, bool cancelable, EventHandler cancelHandler) { Context = context; Cancelable = cancelable; if (cancelHandler != null) CancelEvent += cancelHandler; }

		public Context Context { get; }
		public virtual Window Window => window ??= new Window (Context);
		public bool IsShowing => Shown.Contains (this);
		public LayoutInflater LayoutInflater => LayoutInflater.From (Context);
		public Activity OwnerActivity { get; set; }
		public virtual View CurrentFocus => Window.DecorView.FindFocus ();

		internal bool Cancelable = true;
		internal bool CanceledOnTouchOutside = true;

		// What the device shows of the dialog (for the host): title, message and buttons by text.
		public string DeviceTitle { get; set; }
		public string DeviceMessage { get; set; }
		public readonly List<KeyValuePair<string, Action>> DeviceButtons = new List<KeyValuePair<string, Action>> ();
		public readonly List<KeyValuePair<string, Action>> DeviceItems = new List<KeyValuePair<string, Action>> ();

		public event EventHandler DismissEvent;
		public event EventHandler CancelEvent;
		public event EventHandler ShowEvent;
		public event EventHandler<DialogKeyEventArgs> KeyPress;

		protected virtual void OnCreate (Bundle savedInstanceState) { }
		protected virtual void OnStart () { }
		protected virtual void OnStop () { }
		public virtual void OnBackPressed () { if (Cancelable) Cancel (); }
		public virtual void OnAttachedToWindow () { }
		public virtual void OnDetachedFromWindow () { }
		public virtual void OnWindowFocusChanged (bool hasFocus) { }
		public virtual void OnContentChanged () { }
		public virtual bool OnTouchEvent (MotionEvent e) => false;
		public virtual bool DispatchTouchEvent (MotionEvent ev) => Window.DecorView.DispatchTouchEvent (ev);
		public virtual bool OnKeyDown ([GeneratedEnum] Keycode keyCode, KeyEvent e) => false;

		internal void EnsureCreated ()
		{
			if (created)
				return;
			created = true;
			OnCreate (null);
		}

		public virtual void Create () => EnsureCreated ();

		public virtual void Show ()
		{
			if (IsShowing)
				return;
			EnsureCreated ();
			Shown.Add (this);
			OnStart ();
			ShowEvent?.Invoke (this, EventArgs.Empty);
			showListener?.OnShow (this);
		}

		public virtual void Dismiss ()
		{
			if (!Shown.Remove (this))
				return;
			OnStop ();
			DismissEvent?.Invoke (this, EventArgs.Empty);
			dismissListener?.OnDismiss (this);
		}

		public virtual void Cancel ()
		{
			CancelEvent?.Invoke (this, EventArgs.Empty);
			cancelListener?.OnCancel (this);
			Dismiss ();
		}

		public virtual void Hide () => Shown.Remove (this);

		IDialogInterfaceOnDismissListener dismissListener;
		IDialogInterfaceOnCancelListener cancelListener;
		IDialogInterfaceOnShowListener showListener;

		public void SetOnDismissListener (IDialogInterfaceOnDismissListener listener) => dismissListener = listener;
		public void SetOnCancelListener (IDialogInterfaceOnCancelListener listener) => cancelListener = listener;
		public void SetOnShowListener (IDialogInterfaceOnShowListener listener) => showListener = listener;
		/// <summary>
		/// The listener is dropped in this stub and KeyPress is never raised, so neither one sees
		/// key presses; Android passes keys to the listener.
		/// </summary>
		public void SetOnKeyListener (IDialogInterfaceOnKeyListener listener) { }

		public virtual void SetContentView (int layoutResID) { Window.ContentParent.RemoveAllViews (); LayoutInflater.Inflate (layoutResID, Window.ContentParent, true); }
		public virtual void SetContentView (View view) { Window.ContentParent.RemoveAllViews (); Window.ContentParent.AddView (view); }
		public virtual void SetContentView (View view, ViewGroup.LayoutParams @params) { view.LayoutParameters = @params; SetContentView (view); }
		public virtual View FindViewById (int id) => Window.DecorView.FindViewById (id);
		public T FindViewById<T> (int id) where T : View => FindViewById (id) as T;

		public virtual void SetTitle (int titleId) => DeviceTitle = Context?.GetString (titleId);
		public virtual void SetTitle (Java.Lang.ICharSequence title) => DeviceTitle = title?.ToString ();
		public void SetTitle (string title) => DeviceTitle = title;
		public virtual void SetCancelable (bool flag) => Cancelable = flag;
		public virtual void SetCanceledOnTouchOutside (bool cancel) => CanceledOnTouchOutside = cancel;
		/// <summary>
		/// Always true in this stub, with no effect on the window.
		/// </summary>
		public bool RequestWindowFeature (int featureId) => true;
		public bool RequestWindowFeature ([GeneratedEnum] WindowFeatures featureId) => true;
	}

	public partial class DialogKeyEventArgs : EventArgs {
		public bool Handled { get; set; }
		public Keycode KeyCode { get; }
		public KeyEvent Event { get; }
	}

	/// <summary>An alert: title, message, list items and up to three buttons the host can press by text.</summary>
	[Register ("android/app/AlertDialog", DoNotGenerateAcw = true)]
	public partial class AlertDialog : Dialog {
		readonly Dictionary<int, (string text, Action action)> buttons = new Dictionary<int, (string, Action)> ();
		readonly Dictionary<int, Button> buttonViews = new Dictionary<int, Button> ();
		View customView;

		protected AlertDialog (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		protected AlertDialog (Context context) : base (context) { }
		protected AlertDialog (Context context, int themeResId) : base (context, themeResId) { }

		internal void SetButtonAction (int which, string text, Action action)
		{
			buttons [which] = (text, action);
			DeviceButtons.Clear ();
			foreach (var w in new [] { DialogInterface.ButtonNegative, DialogInterface.ButtonNeutral, DialogInterface.ButtonPositive })
				if (buttons.TryGetValue (w, out var b)) {
					DeviceButtons.Add (new KeyValuePair<string, Action> (b.text, () => { b.action?.Invoke (); Dismiss (); }));
				}
		}

		internal void SetView (View view) { customView = view; Window.ContentParent.RemoveAllViews (); if (view != null) Window.ContentParent.AddView (view); }

		public void SetMessage (string message) => DeviceMessage = message;
		public void SetMessage (Java.Lang.ICharSequence message) => DeviceMessage = message?.ToString ();
		/// <summary>
		/// The spacing arguments are ignored in this stub.
		/// </summary>
		public void SetView (View view, int l, int t, int r, int b) => SetView (view);
		/// <summary>
		/// Icons are ignored in this stub.
		/// </summary>
		public void SetIcon (int resId) { }
		public void SetIcon (Android.Graphics.Drawables.Drawable icon) { }

		public void SetButton (int whichButton, string text, EventHandler<DialogClickEventArgs> handler) =>
			SetButtonAction (whichButton, text, () => handler?.Invoke (this, new DialogClickEventArgs (whichButton)));
		public void SetButton (int whichButton, Java.Lang.ICharSequence text, EventHandler<DialogClickEventArgs> handler) => SetButton (whichButton, text?.ToString (), handler);
		public void SetButton (int whichButton, string text, IDialogInterfaceOnClickListener listener) =>
			SetButtonAction (whichButton, text, () => listener?.OnClick (this, whichButton));
		public void SetButton2 (string text, EventHandler<DialogClickEventArgs> handler) => SetButton (DialogInterface.ButtonNegative, text, handler);

		public Button GetButton (int whichButton)
		{
			if (!buttons.TryGetValue (whichButton, out var b))
				return null;
			if (!buttonViews.TryGetValue (whichButton, out var v)) {
				v = new Button (Context) { Text = b.text };
				v.Click += (s, e) => { b.action?.Invoke (); Dismiss (); };
				buttonViews [whichButton] = v;
			}
			return v;
		}

		/// <summary>
		/// Always null in this stub, even when items were set (they live only in DeviceItems),
		/// unlike Android, which returns the dialog's list.
		/// </summary>
		public ListView ListView => null;

		public partial class Builder : Java.Lang.Object {
			readonly Context context;
			string title, message;
			View view;
			int viewId;
			bool cancelable = true;
			readonly List<(int which, string text, Action<AlertDialog> action)> buttons = new List<(int, string, Action<AlertDialog>)> ();
			string [] items;
			Action<AlertDialog, int> itemAction;
			EventHandler dismiss, cancel;
			IDialogInterfaceOnDismissListener dismissListener;
			IDialogInterfaceOnCancelListener cancelListener;

			public Builder (Context context) { this.context = context; }
			/// <summary>
			/// The theme is ignored in this stub.
			/// </summary>
			public Builder (Context context, int themeResId) { this.context = context; }

			public Context Context => context;

			string Str (int id) => context.GetString (id);

			public Builder SetTitle (string title) { this.title = title; return this; }
			public Builder SetTitle (int titleId) { title = Str (titleId); return this; }
			public Builder SetTitle (Java.Lang.ICharSequence title) { this.title = title?.ToString (); return this; }
			public Builder SetMessage (string message) { this.message = message; return this; }
			public Builder SetMessage (int messageId) { message = Str (messageId); return this; }
			public Builder SetMessage (Java.Lang.ICharSequence message) { this.message = message?.ToString (); return this; }
			public Builder SetIcon (int iconId) => this;
			public Builder SetIcon (Android.Graphics.Drawables.Drawable icon) => this;
			public Builder SetCancelable (bool cancelable) { this.cancelable = cancelable; return this; }
			public Builder SetView (View view) { this.view = view; return this; }
			public Builder SetView (int layoutResId) { viewId = layoutResId; return this; }
			/// <summary>
			/// Ignored in this stub: the custom title view is never shown.
			/// </summary>
			public Builder SetCustomTitle (View customTitleView) => this;
			public Builder SetOnDismissListener (IDialogInterfaceOnDismissListener listener) { dismissListener = listener; return this; }
			public Builder SetOnCancelListener (IDialogInterfaceOnCancelListener listener) { cancelListener = listener; return this; }

			Builder Button (int which, string text, Action<AlertDialog> action) { buttons.RemoveAll (b => b.which == which); buttons.Add ((which, text, action)); return this; }
			static Action<AlertDialog> Handler (int which, EventHandler<DialogClickEventArgs> h) => d => h?.Invoke (d, new DialogClickEventArgs (which));
			static Action<AlertDialog> Listener (int which, IDialogInterfaceOnClickListener l) => d => l?.OnClick (d, which);

			public Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) => Button (DialogInterface.ButtonPositive, text, Handler (DialogInterface.ButtonPositive, handler));
			public Builder SetPositiveButton (int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton (Str (textId), handler);
			public Builder SetPositiveButton (Java.Lang.ICharSequence text, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton (text?.ToString (), handler);
			public Builder SetPositiveButton (string text, IDialogInterfaceOnClickListener listener) => Button (DialogInterface.ButtonPositive, text, Listener (DialogInterface.ButtonPositive, listener));
			public Builder SetPositiveButton (int textId, IDialogInterfaceOnClickListener listener) => SetPositiveButton (Str (textId), listener);
			public Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) => Button (DialogInterface.ButtonNegative, text, Handler (DialogInterface.ButtonNegative, handler));
			public Builder SetNegativeButton (int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton (Str (textId), handler);
			public Builder SetNegativeButton (Java.Lang.ICharSequence text, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton (text?.ToString (), handler);
			public Builder SetNegativeButton (string text, IDialogInterfaceOnClickListener listener) => Button (DialogInterface.ButtonNegative, text, Listener (DialogInterface.ButtonNegative, listener));
			public Builder SetNegativeButton (int textId, IDialogInterfaceOnClickListener listener) => SetNegativeButton (Str (textId), listener);
			public Builder SetNeutralButton (string text, EventHandler<DialogClickEventArgs> handler) => Button (DialogInterface.ButtonNeutral, text, Handler (DialogInterface.ButtonNeutral, handler));
			public Builder SetNeutralButton (int textId, EventHandler<DialogClickEventArgs> handler) => SetNeutralButton (Str (textId), handler);
			public Builder SetNeutralButton (string text, IDialogInterfaceOnClickListener listener) => Button (DialogInterface.ButtonNeutral, text, Listener (DialogInterface.ButtonNeutral, listener));

			public Builder SetItems (string [] items, EventHandler<DialogClickEventArgs> handler) { this.items = items; itemAction = (d, i) => handler?.Invoke (d, new DialogClickEventArgs (i)); return this; }
			public Builder SetItems (int itemsId, EventHandler<DialogClickEventArgs> handler) => SetItems (context.Resources.GetStringArray (itemsId), handler);
			public Builder SetItems (string [] items, IDialogInterfaceOnClickListener listener) { this.items = items; itemAction = (d, i) => listener?.OnClick (d, i); return this; }
			/// <summary>
			/// In this stub the checked item is ignored and picking an item dismisses the dialog,
			/// whereas Android's single-choice list marks the item and stays open.
			/// </summary>
			public Builder SetSingleChoiceItems (string [] items, int checkedItem, EventHandler<DialogClickEventArgs> handler) => SetItems (items, handler);
			public Builder SetSingleChoiceItems (string [] items, int checkedItem, IDialogInterfaceOnClickListener listener) => SetItems (items, listener);

			public AlertDialog Create ()
			{
				var d = new AlertDialog (context) { DeviceTitle = title, DeviceMessage = message };
				d.SetCancelable (cancelable);
				if (view == null && viewId != 0)
					view = LayoutInflater.From (context).Inflate (viewId, null);
				if (view != null)
					d.SetView (view);
				foreach (var b in buttons) {
					var action = b.action;
					d.SetButtonAction (b.which, b.text, () => action (d));
				}
				if (items != null)
					for (var i = 0; i < items.Length; i++) {
						var n = i;
						d.DeviceItems.Add (new KeyValuePair<string, Action> (items [i], () => { itemAction?.Invoke (d, n); d.Dismiss (); }));
					}
				if (dismissListener != null)
					d.SetOnDismissListener (dismissListener);
				if (cancelListener != null)
					d.SetOnCancelListener (cancelListener);
				return d;
			}

			public AlertDialog Show ()
			{
				var d = Create ();
				d.Show ();
				return d;
			}
		}
	}

	/// <summary>A progress dialog: its message is shown like an alert's.</summary>
	[Register ("android/app/ProgressDialog", DoNotGenerateAcw = true)]
	public partial class ProgressDialog : AlertDialog {
		public ProgressDialog (Context context) : base (context) { }
		public ProgressDialog (Context context, int theme) : base (context, theme) { }

		public bool Indeterminate { get; set; }
		public int Max { get; set; }
		public int Progress { get; set; }
		/// <summary>
		/// The style and the drawable are ignored in this stub; Max and Progress are only stored.
		/// </summary>
		public void SetProgressStyle (ProgressDialogStyle style) { }
		public void SetIndeterminateDrawable (Android.Graphics.Drawables.Drawable d) { }

		public static ProgressDialog Show (Context context, string title, string message) => Show (context, title, message, false);
		public static ProgressDialog Show (Context context, string title, string message, bool indeterminate)
		{
			var d = new ProgressDialog (context) { DeviceTitle = title, DeviceMessage = message, Indeterminate = indeterminate };
			d.Show ();
			return d;
		}
		public static ProgressDialog Show (Context context, string title, string message, bool indeterminate, bool cancelable)
		{
			var d = Show (context, title, message, indeterminate);
			d.SetCancelable (cancelable);
			return d;
		}
	}

	public enum ProgressDialogStyle { Spinner = 0, Horizontal = 1 }

	[Register ("android/app/DatePickerDialog", DoNotGenerateAcw = true)]
	public partial class DatePickerDialog : AlertDialog {
		public DatePickerDialog (Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base (context)
		{
			DatePicker = new DatePicker (context);
			DatePicker.UpdateDate (year, monthOfYear, dayOfMonth);
			SetButtonAction (DialogInterface.ButtonPositive, "OK", () => callBack?.Invoke (this, new DateSetEventArgs (DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth)));
			SetButtonAction (DialogInterface.ButtonNegative, "Cancel", null);
		}

		public DatePicker DatePicker { get; }

		public partial class DateSetEventArgs : EventArgs {
			public DateSetEventArgs (int year, int monthOfYear, int dayOfMonth) { Year = year; Month = monthOfYear; DayOfMonth = dayOfMonth; }
			public int Year { get; }
			public int Month { get; }
			public int DayOfMonth { get; }
			public DateTime Date => new DateTime (Year, Month + 1, DayOfMonth);
		}
	}

	/// <summary>The framework action bar: title and display options kept.</summary>
	[Register ("android/app/ActionBar", DoNotGenerateAcw = true)]
	public abstract partial class ActionBar : Java.Lang.Object {
		public virtual string Title { get; set; }
		public virtual string Subtitle { get; set; }
		public virtual View CustomView { get; set; }
		public virtual bool IsShowing { get; protected set; } = true;
		/// <summary>
		/// The display options are ignored in this stub.
		/// </summary>
		public virtual void SetDisplayHomeAsUpEnabled (bool showHomeAsUp) { }
		public virtual void SetDisplayShowTitleEnabled (bool showTitle) { }
		public virtual void SetDisplayShowHomeEnabled (bool showHome) { }
		public virtual void SetDisplayShowCustomEnabled (bool showCustom) { }
		public virtual void SetHomeButtonEnabled (bool enabled) { }
		/// <summary>
		/// This stub ignores the resource and leaves Title unchanged, unlike Android, which sets
		/// the title from the resource.
		/// </summary>
		public virtual void SetTitle (int resId) { }
		public virtual void Show () => IsShowing = true;
		public virtual void Hide () => IsShowing = false;

		public partial class LayoutParams : ViewGroup.MarginLayoutParams {
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (int width, int height, GravityFlags gravity) : base (width, height) { Gravity = gravity; }
			public GravityFlags Gravity { get; set; }
		}
	}

	[Register ("android/app/ActivityManager", DoNotGenerateAcw = true)]
	public partial class ActivityManager : Java.Lang.Object {
		/// <summary>
		/// Fixed values in this stub instead of the device's own.
		/// </summary>
		public bool IsLowRamDevice => false;
		public int MemoryClass => 256;
		public int LargeMemoryClass => 512;
		/// <summary>
		/// Always empty in this stub, whereas Android lists at least the calling app's own process,
		/// so a foreground check against that list finds nothing.
		/// </summary>
		public IList<RunningAppProcessInfo> RunningAppProcesses => new List<RunningAppProcessInfo> ();

		/// <summary>The app's one task, its top activity the device's top one.</summary>
		public IList<AppTask> AppTasks => new List<AppTask> { new AppTask () };
		/// <summary>
		/// maxNum is ignored in this stub; the one task reports the stub's top activity.
		/// </summary>
		public IList<RunningTaskInfo> GetRunningTasks (int maxNum) => new List<RunningTaskInfo> { new RunningTaskInfo () };

		static ComponentName TopComponent () => ActivityStack.Top is Activity a ? new ComponentName (a, a.GetType ()) : null;

		public partial class AppTask : Java.Lang.Object {
			public RecentTaskInfo TaskInfo => new RecentTaskInfo ();
			public void FinishAndRemoveTask () { foreach (var a in ActivityStack.Activities) a.Finish (); }
		}

		public partial class RecentTaskInfo : Java.Lang.Object {
			public ComponentName TopActivity => TopComponent ();
			public ComponentName BaseActivity => ActivityStack.Activities.FirstOrDefault () is Activity a ? new ComponentName (a, a.GetType ()) : null;
		}

		public partial class RunningTaskInfo : Java.Lang.Object {
			public ComponentName TopActivity => TopComponent ();
			public ComponentName BaseActivity => ActivityStack.Activities.FirstOrDefault () is Activity a ? new ComponentName (a, a.GetType ()) : null;
		}

		public partial class RunningAppProcessInfo : Java.Lang.Object {
			public string ProcessName { get; set; }
			public Importance Importance { get; set; }
		}
	}

	public enum Importance { Foreground = 100, Background = 400 }

	[Register ("android/app/PendingIntent", DoNotGenerateAcw = true)]
	public sealed partial class PendingIntent : Java.Lang.Object {
		internal Intent Intent;
		/// <summary>
		/// In this stub requestCode and flags are ignored and each call makes a new object. Android
		/// hands back the same token for a matching intent and request code, and follows flags such
		/// as UpdateCurrent and NoCreate.
		/// </summary>
		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent { Intent = intent };
		public static PendingIntent GetBroadcast (Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent { Intent = intent };
	}

	[Flags]
	public enum PendingIntentFlags { OneShot = 1073741824, NoCreate = 536870912, CancelCurrent = 268435456, UpdateCurrent = 134217728, Immutable = 67108864 }

	[Register ("android/app/Service", DoNotGenerateAcw = true)]
	public abstract partial class Service : ContextWrapper {
		protected Service () { }
		protected Service (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public virtual void OnCreate () { }
		public virtual void OnDestroy () { }
		public abstract IBinder OnBind (Intent intent);
	}

	// Attributes the app's classes carry; the device reads ActivityAttribute (label, launch mode) and IntentFilterAttribute.

	[AttributeUsage (AttributeTargets.Class)]
	public sealed partial class ActivityAttribute : Attribute {
		public string Label { get; set; }
		public string Name { get; set; }
		public string Theme { get; set; }
		public string Icon { get; set; }
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
		public bool Exported { get; set; }
		public bool AlwaysRetainTaskState { get; set; }
		public bool ClearTaskOnLaunch { get; set; }
		public bool ExcludeFromRecents { get; set; }
		public bool HardwareAccelerated { get; set; }
		public string TaskAffinity { get; set; }
		public string ParentActivity { get; set; }
		public LaunchMode LaunchMode { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
		public SoftInput WindowSoftInputMode { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Assembly)]
	public sealed partial class ApplicationAttribute : Attribute {
		public string Name { get; set; }
		public string Label { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
		public bool LargeHeap { get; set; }
		public bool HardwareAccelerated { get; set; }
		public bool AllowBackup { get; set; }
		public bool Debuggable { get; set; }
		public bool UsesCleartextTraffic { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed partial class IntentFilterAttribute : Attribute {
		public IntentFilterAttribute (string [] actions) { Actions = actions; }
		public string [] Actions { get; }
		public string [] Categories { get; set; }
		public string DataScheme { get; set; }
		public string DataHost { get; set; }
		public string DataPath { get; set; }
		public string DataPathPrefix { get; set; }
		public string DataPathPattern { get; set; }
		public string DataMimeType { get; set; }
		public string [] DataSchemes { get; set; }
		public string [] DataHosts { get; set; }
		public string [] DataPathPrefixes { get; set; }
		public string Label { get; set; }
		public int Priority { get; set; }
		public bool AutoVerify { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed partial class MetaDataAttribute : Attribute {
		public MetaDataAttribute (string name) { Name = name; }
		public string Name { get; }
		public string Value { get; set; }
		public string Resource { get; set; }
	}

	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed partial class UsesPermissionAttribute : Attribute {
		public UsesPermissionAttribute () { }
		public UsesPermissionAttribute (string name) { Name = name; }
		public string Name { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed partial class ServiceAttribute : Attribute {
		public string Name { get; set; }
		public bool Exported { get; set; }
		public bool Enabled { get; set; }
	}
}

namespace Android.Content {

	[AttributeUsage (AttributeTargets.Class)]
	public sealed partial class BroadcastReceiverAttribute : Attribute {
		public string Name { get; set; }
		public bool Enabled { get; set; }
		public bool Exported { get; set; }
		public string Label { get; set; }
		public string Permission { get; set; }
	}
}
