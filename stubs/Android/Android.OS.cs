// Stand-in for the Android platform (device not available here): Android.OS, bundles, the one UI thread (looper and handlers) and build facts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Runtime;
using Java.Interop;

namespace Android.OS {

	[Register ("android/os/Parcelable", "", "Android.OS.IParcelableInvoker")]
	public interface IParcelable : IJavaObject, IJavaPeerable {
	}

	[Register ("android/os/Parcel", DoNotGenerateAcw = true)]
	public sealed partial class Parcel : Java.Lang.Object {
	}

	/// <summary>A bundle: a real dictionary of values by key.</summary>
	[Register ("android/os/Bundle", DoNotGenerateAcw = true)]
	public sealed partial class Bundle : Java.Lang.Object, IParcelable {
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		Bundle (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Bundle () { }
		public Bundle (Bundle b) { if (b != null) PutAll (b); }

		internal void Put (string key, object value) => values [key] = value;
		internal object Raw (string key) => key != null && values.TryGetValue (key, out var v) ? v : null;

		public ICollection<string> KeySet () => values.Keys.ToList ();
		public int Size () => values.Count;
		public bool IsEmpty => values.Count == 0;
		public bool ContainsKey (string key) => key != null && values.ContainsKey (key);
		public void Remove (string key) { if (key != null) values.Remove (key); }
		public void Clear () => values.Clear ();
		public void PutAll (Bundle bundle) { if (bundle != null) foreach (var kv in bundle.values) values [kv.Key] = kv.Value; }

		public void PutString (string key, string value) => Put (key, value);
		public void PutBoolean (string key, bool value) => Put (key, value);
		public void PutInt (string key, int value) => Put (key, value);
		public void PutLong (string key, long value) => Put (key, value);
		public void PutDouble (string key, double value) => Put (key, value);
		public void PutFloat (string key, float value) => Put (key, value);
		public void PutStringArray (string key, string [] value) => Put (key, value);
		public void PutIntArray (string key, int [] value) => Put (key, value);
		public void PutStringArrayList (string key, IList<string> value) => Put (key, value?.ToList ());
		public void PutBundle (string key, Bundle value) => Put (key, value);
		public void PutParcelable (string key, IParcelable value) => Put (key, value);
		public void PutSerializable (string key, Java.IO.ISerializable value) => Put (key, value);
		public void PutCharSequence (string key, Java.Lang.ICharSequence value) => Put (key, value?.ToString ());

		/// <summary>
		/// Any stored value comes back as its ToString here; Android's getString gives null when
		/// the value under the key is not a string.
		/// </summary>
		public string GetString (string key) => Raw (key)?.ToString ();
		public string GetString (string key, string defaultValue) => Raw (key)?.ToString () ?? defaultValue;
		public bool GetBoolean (string key) => GetBoolean (key, false);
		public bool GetBoolean (string key, bool defaultValue) => Raw (key) is bool b ? b : defaultValue;
		public int GetInt (string key) => GetInt (key, 0);
		/// <summary>
		/// A stored long is narrowed to int here, where Android gives the default when the stored
		/// type differs; GetLong, GetDouble and GetFloat widen or narrow in the same way.
		/// </summary>
		public int GetInt (string key, int defaultValue) => Raw (key) switch { int i => i, long l => (int) l, _ => defaultValue };
		public long GetLong (string key) => GetLong (key, 0);
		public long GetLong (string key, long defaultValue) => Raw (key) switch { long l => l, int i => i, _ => defaultValue };
		public double GetDouble (string key) => GetDouble (key, 0);
		public double GetDouble (string key, double defaultValue) => Raw (key) switch { double d => d, float f => f, int i => i, long l => l, _ => defaultValue };
		public float GetFloat (string key) => GetFloat (key, 0);
		public float GetFloat (string key, float defaultValue) => Raw (key) switch { float f => f, double d => (float) d, int i => i, _ => defaultValue };
		public string [] GetStringArray (string key) => Raw (key) as string [];
		public int [] GetIntArray (string key) => Raw (key) as int [];
		public IList<string> GetStringArrayList (string key) => Raw (key) as IList<string>;
		public Bundle GetBundle (string key) => Raw (key) as Bundle;
		public Java.Lang.Object GetParcelable (string key) => Raw (key) as Java.Lang.Object;
		public Java.IO.ISerializable GetSerializable (string key) => Raw (key) as Java.IO.ISerializable;
		public Java.Lang.ICharSequence GetCharSequence (string key) => Raw (key) is string s ? new Java.Lang.String (s) : null;
		public Java.Lang.Object Get (string key) => Raw (key) switch { Java.Lang.Object o => o, string s => s, int i => i, long l => l, bool b => b, double d => d, _ => null };

		public override string ToString () => "Bundle[{" + string.Join (", ", values.Select (kv => kv.Key + "=" + kv.Value)) + "}]";
	}

	/// <summary>
	/// The device's one UI thread: a queue of posted work that the host runs (Device.RunUntilIdle...).
	/// The thread that runs it is the UI thread; a SynchronizationContext posting here is installed on it,
	/// so awaits in the app's handlers come back to it. Async void handlers count as open work until they end.
	/// </summary>
	static class UiLoop {
		sealed class Item {
			public long Due;
			public long Seq;
			public Action Work;
			public object Token;
		}

		static readonly List<Item> queue = new List<Item> ();
		static readonly AutoResetEvent signal = new AutoResetEvent (false);
		static readonly List<Task> tracked = new List<Task> ();
		static long seq;
		static int openOperations;
		internal static readonly System.Diagnostics.Stopwatch Clock = System.Diagnostics.Stopwatch.StartNew ();
		internal static Thread Thread { get; private set; }
		internal static readonly UiSynchronizationContext Context = new UiSynchronizationContext ();

		/// <summary>Errors thrown by posted work; the host reads and clears them.</summary>
		internal static readonly List<Exception> Errors = new List<Exception> ();

		internal static long Now => Clock.ElapsedMilliseconds;

		internal static bool IsUiThread => Thread == System.Threading.Thread.CurrentThread;

		internal static void Post (Action work, long delayMillis, object token = null)
		{
			if (work == null)
				return;
			lock (queue)
				queue.Add (new Item { Due = Now + Math.Max (0, delayMillis), Seq = ++seq, Work = work, Token = token });
			signal.Set ();
		}

		internal static void PostAtFront (Action work)
		{
			lock (queue)
				queue.Add (new Item { Due = long.MinValue, Seq = ++seq, Work = work });
			signal.Set ();
		}

		internal static void Remove (object token, Action work = null)
		{
			lock (queue)
				queue.RemoveAll (i => (token != null && Equals (i.Token, token)) || (work != null && i.Work == work));
		}

		internal static void OperationStarted () => Interlocked.Increment (ref openOperations);
		internal static void OperationCompleted () { Interlocked.Decrement (ref openOperations); signal.Set (); }

		internal static void Track (Task task)
		{
			if (task == null || task.IsCompleted)
				return;
			lock (tracked)
				tracked.Add (task);
			task.ContinueWith (_ => signal.Set (), TaskScheduler.Default);
		}

		internal static int Pending {
			get {
				lock (tracked)
					tracked.RemoveAll (t => t.IsCompleted);
				lock (tracked)
					return tracked.Count + Volatile.Read (ref openOperations);
			}
		}

		/// <summary>Makes the calling thread the UI thread and installs the synchronization context on it.</summary>
		internal static void Attach ()
		{
			Thread = System.Threading.Thread.CurrentThread;
			SynchronizationContext.SetSynchronizationContext (Context);
		}

		static Item Next (long now)
		{
			lock (queue) {
				Item best = null;
				foreach (var i in queue)
					if (i.Due <= now && (best == null || i.Due < best.Due || (i.Due == best.Due && i.Seq < best.Seq)))
						best = i;
				if (best != null)
					queue.Remove (best);
				return best;
			}
		}

		internal static long? NextDue {
			get { lock (queue) return queue.Count == 0 ? (long?) null : queue.Min (i => i.Due); }
		}

		static void Run (Item item)
		{
			try {
				item.Work ();
			} catch (Exception e) {
				lock (Errors)
					Errors.Add (e);
				Console.Error.WriteLine ("device: posted work failed: " + e);
			}
		}

		/// <summary>Runs every item due now; true if any ran.</summary>
		internal static bool RunDue ()
		{
			if (Thread == null)
				Attach ();
			var ran = false;
			Item item;
			while ((item = Next (Now)) != null) {
				Run (item);
				ran = true;
			}
			return ran;
		}

		/// <summary>
		/// Runs posted work until nothing is due and no open work (async handlers, tracked tasks) is left,
		/// waiting for work from other threads; work due later than idleDelayMillis from now does not count. False on timeout.
		/// </summary>
		internal static bool RunUntilIdle (int timeoutMillis, int idleDelayMillis)
		{
			var end = Now + timeoutMillis;
			while (true) {
				RunDue ();
				var next = NextDue;
				var due = next.HasValue && next.Value <= Now + idleDelayMillis;
				if (!due && Pending == 0)
					return true;
				if (Now >= end)
					return false;
				var wait = next.HasValue ? Math.Max (0, next.Value - Now) : 50;
				signal.WaitOne ((int) Math.Min (Math.Min (wait, 50), Math.Max (0, end - Now)));
			}
		}

		/// <summary>Runs posted work as it falls due for the given time.</summary>
		internal static void RunFor (int millis)
		{
			var end = Now + millis;
			while (Now < end) {
				RunDue ();
				var next = NextDue;
				var wait = next.HasValue ? Math.Max (0, next.Value - Now) : end - Now;
				signal.WaitOne ((int) Math.Max (0, Math.Min (wait, end - Now)));
			}
			RunDue ();
		}

		internal sealed class UiSynchronizationContext : SynchronizationContext {
			public override void Post (SendOrPostCallback d, object state) => UiLoop.Post (() => d (state), 0);

			public override void Send (SendOrPostCallback d, object state)
			{
				if (IsUiThread || Thread == null) {
					d (state);
					return;
				}
				using var done = new ManualResetEventSlim ();
				Exception error = null;
				UiLoop.Post (() => { try { d (state); } catch (Exception e) { error = e; } finally { done.Set (); } }, 0);
				done.Wait ();
				if (error != null)
					throw error;
			}

			public override void OperationStarted () => UiLoop.OperationStarted ();
			public override void OperationCompleted () => UiLoop.OperationCompleted ();
			public override SynchronizationContext CreateCopy () => this;
		}
	}

	[Register ("android/os/Looper", DoNotGenerateAcw = true)]
	public sealed partial class Looper : Java.Lang.Object {
		static readonly Looper main = new Looper ();

		Looper () { }

		public static Looper MainLooper => main;
		/// <summary>
		/// Before the UI thread is attached, every thread gets the main looper; Android gives null
		/// on any thread that has not prepared a looper.
		/// </summary>
		public static Looper MyLooper () => UiLoop.IsUiThread || UiLoop.Thread == null ? main : null;
		/// <summary>
		/// Prepare and Loop do nothing here, whereas Android's Loop blocks while running the
		/// thread's queue.
		/// </summary>
		public static void Prepare () { }
		public static void Loop () { }
		public Java.Lang.Thread Thread => null;
		public bool IsCurrentThread => UiLoop.IsUiThread;
	}

	/// <summary>A handler on the UI thread's looper: work posted here runs on the UI thread.</summary>
	[Register ("android/os/Handler", DoNotGenerateAcw = true)]
	public partial class Handler : Java.Lang.Object {
		readonly Action<Message> callback;

		protected Handler (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public Handler () { }
		/// <summary>
		/// The looper is ignored, so every handler posts to the one UI thread.
		/// </summary>
		public Handler (Looper looper) { }
		public Handler (Action<Message> handler) { callback = handler; }
		public Handler (Looper looper, Action<Message> handler) { callback = handler; }

		public Looper Looper => Looper.MainLooper;

		public bool Post (Action action) { UiLoop.Post (action, 0, this); return true; }
		public bool Post (Java.Lang.IRunnable r) { UiLoop.Post (r.Run, 0, r); return true; }
		public bool PostDelayed (Action action, long delayMillis) { UiLoop.Post (action, delayMillis, this); return true; }
		public bool PostDelayed (Java.Lang.IRunnable r, long delayMillis) { UiLoop.Post (r.Run, delayMillis, r); return true; }
		/// <summary>
		/// Work posted here carries no token, so RemoveCallbacksAndMessages does not remove it.
		/// </summary>
		public bool PostAtFrontOfQueue (Action action) { UiLoop.PostAtFront (action); return true; }
		/// <summary>
		/// Removes the runnable whichever handler posted it, where Android removes it only from
		/// this handler's queue.
		/// </summary>
		public void RemoveCallbacks (Java.Lang.IRunnable r) => UiLoop.Remove (r);
		public void RemoveCallbacks (Action action) => UiLoop.Remove (null, action);
		/// <summary>
		/// The token argument is ignored and everything posted through this handler is removed,
		/// where Android, given a non-null token, removes only the items carrying that token.
		/// </summary>
		public void RemoveCallbacksAndMessages (Java.Lang.Object token) => UiLoop.Remove (this);

		public virtual void HandleMessage (Message msg) => callback?.Invoke (msg);
		public Message ObtainMessage () => new Message { Target = this };
		public Message ObtainMessage (int what) => new Message { Target = this, What = what };
		public bool SendMessage (Message msg) { msg.Target = this; UiLoop.Post (() => HandleMessage (msg), 0, this); return true; }
		public bool SendEmptyMessage (int what) => SendMessage (new Message { What = what });
		public bool SendMessageDelayed (Message msg, long delayMillis) { msg.Target = this; UiLoop.Post (() => HandleMessage (msg), delayMillis, this); return true; }
		public bool SendEmptyMessageDelayed (int what, long delayMillis) => SendMessageDelayed (new Message { What = what }, delayMillis);
	}

	[Register ("android/os/Message", DoNotGenerateAcw = true)]
	public sealed partial class Message : Java.Lang.Object {
		public int What { get; set; }
		public int Arg1 { get; set; }
		public int Arg2 { get; set; }
		public Java.Lang.Object Obj { get; set; }
		public Bundle Data { get; set; } = new Bundle ();
		public Handler Target { get; set; }
		public static Message Obtain () => new Message ();
		/// <summary>
		/// With no target this does nothing, where Android throws.
		/// </summary>
		public void SendToTarget () => Target?.SendMessage (this);
	}

	/// <summary>AsyncTask: the background part on the thread pool, the rest posted to the UI thread.</summary>
	[Register ("android/os/AsyncTask", DoNotGenerateAcw = true)]
	public abstract partial class AsyncTask<TParams, TProgress, TResult> : Java.Lang.Object {
		volatile bool cancelled;

		protected AsyncTask () { }
		protected AsyncTask (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public bool IsCancelled => cancelled;

		protected abstract TResult RunInBackground (params TParams [] @params);
		protected virtual void OnPreExecute () { }
		protected virtual void OnPostExecute (TResult result) { }
		protected virtual void OnCancelled () { }
		protected virtual void OnProgressUpdate (params TProgress [] values) { }

		protected void PublishProgress (params TProgress [] values) => UiLoop.Post (() => OnProgressUpdate (values), 0);

		/// <summary>
		/// Only sets a flag. The background work is not interrupted, and true is returned even
		/// after the task has finished, where Android returns false.
		/// </summary>
		public bool Cancel (bool mayInterruptIfRunning) { cancelled = true; return true; }

		public AsyncTask<TParams, TProgress, TResult> Execute (params TParams [] @params)
		{
			// Nothing stops a second Execute here, where Android throws IllegalStateException;
			// tasks also run side by side on the thread pool rather than one after another as
			// under Android's default executor.
			OnPreExecute ();
			var task = Task.Run (() => RunInBackground (@params));
			UiLoop.Track (task.ContinueWith (t => UiLoop.Post (() => {
				if (cancelled)
					OnCancelled ();
				else if (t.Status == TaskStatus.RanToCompletion)
					OnPostExecute (t.Result);
			}, 0), TaskScheduler.Default));
			return this;
		}
	}

	public enum BuildVersionCodes {
		Base = 1, IceCreamSandwich = 14, JellyBean = 16, JellyBeanMr1 = 17, JellyBeanMr2 = 18, Kitkat = 19,
		Lollipop = 21, LollipopMr1 = 22, M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28, Q = 29, R = 30, S = 31, Tiramisu = 33,
	}

	[Register ("android/os/Build", DoNotGenerateAcw = true)]
	public partial class Build : Java.Lang.Object {
		/// <summary>
		/// The device facts here and SdkInt below are fixed values.
		/// </summary>
		public static string Manufacturer => "Stand-in";
		public static string Model => "Device";
		public static string Brand => "stand-in";
		public static string Device => "device";
		public static string Product => "device";
		public static string Serial => "0";

		public static partial class VERSION {
			public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;
			public static string Release => "10";
			public static string Sdk => "29";
		}
	}

	[Register ("android/os/Environment", DoNotGenerateAcw = true)]
	public partial class Environment : Java.Lang.Object {
		public const string MediaMounted = "mounted";
		public static string DirectoryPictures => "Pictures";
		public static string DirectoryDownloads => "Download";
		public static string ExternalStorageState => MediaMounted;
		public static Java.IO.File ExternalStorageDirectory => Android.Content.Storage.Dir ("external");
		public static Java.IO.File GetExternalStoragePublicDirectory (string type) => new Java.IO.File (System.IO.Path.Combine (ExternalStorageDirectory.AbsolutePath, type ?? ""));
	}

	[Register ("android/os/Vibrator", DoNotGenerateAcw = true)]
	public partial class Vibrator : Java.Lang.Object {
		/// <summary>
		/// There is never a vibrator here, and Vibrate does nothing.
		/// </summary>
		public bool HasVibrator => false;
		public void Vibrate (long milliseconds) { }
	}

	[Register ("android/os/CancellationSignal", DoNotGenerateAcw = true)]
	public sealed partial class CancellationSignal : Java.Lang.Object {
		public void Cancel () { }
	}

	[Register ("android/os/Process", DoNotGenerateAcw = true)]
	public partial class Process : Java.Lang.Object {
		public static int MyPid () => System.Environment.ProcessId;
		// The app killing its own process: its activities and dialogs are gone at once (the host goes on; a new start is the host's).
		public static void KillProcess (int pid) { if (pid == MyPid ()) Android.App.ActivityStack.Reset (); }
	}

	[Register ("android/os/StrictMode", DoNotGenerateAcw = true)]
	public sealed partial class StrictMode : Java.Lang.Object {
	}

	[Register ("android/os/SystemClock", DoNotGenerateAcw = true)]
	public sealed partial class SystemClock : Java.Lang.Object {
		/// <summary>
		/// Both count from when the loop's clock started, not from boot, and ElapsedRealtime leaves
		/// out sleep time, which Android's includes.
		/// </summary>
		public static long UptimeMillis () => UiLoop.Now;
		public static long ElapsedRealtime () => UiLoop.Now;
	}
}
