// Stand-in for AndroidX Fragment (Xamarin.AndroidX.Fragment; no device here): fragments with their lifecycle, a fragment manager with transactions and a back stack, dialog fragments.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App {

	[Register ("androidx/fragment/app/FragmentActivity", DoNotGenerateAcw = true)]
	public partial class FragmentActivity : Activity {
		FragmentManager fragments;
		readonly Dictionary<int, Fragment> resultFragments = new Dictionary<int, Fragment> ();
		int nextResultIndex = 1;

		public FragmentActivity () { }
		protected FragmentActivity (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public virtual FragmentManager SupportFragmentManager => fragments ??= new FragmentManager (this, null);

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			SupportFragmentManager.MoveHostTo (FragmentState.Created);
		}

		protected override void OnStart ()
		{
			base.OnStart ();
			SupportFragmentManager.MoveHostTo (FragmentState.ViewCreated);
			SupportFragmentManager.MoveHostTo (FragmentState.Started);
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			SupportFragmentManager.MoveHostTo (FragmentState.Resumed);
		}

		protected override void OnPause ()
		{
			SupportFragmentManager.MoveHostTo (FragmentState.Started);
			base.OnPause ();
		}

		protected override void OnStop ()
		{
			SupportFragmentManager.MoveHostTo (FragmentState.ViewCreated);
			base.OnStop ();
		}

		protected override void OnDestroy ()
		{
			SupportFragmentManager.MoveHostTo (FragmentState.Initializing);
			base.OnDestroy ();
		}

		public override void OnBackPressed ()
		{
			if (SupportFragmentManager.BackStackEntryCount > 0 && SupportFragmentManager.PopBackStackImmediate ())
				return;
			base.OnBackPressed ();
		}

		public override bool OnCreateOptionsMenu (IMenu menu)
		{
			var shown = base.OnCreateOptionsMenu (menu);
			foreach (var f in SupportFragmentManager.Visible ().Where (f => f.HasOptionsMenu))
				f.OnCreateOptionsMenu (menu, MenuInflater);
			return shown || SupportFragmentManager.Visible ().Any (f => f.HasOptionsMenu);
		}

		public override bool OnPrepareOptionsMenu (IMenu menu)
		{
			var shown = base.OnPrepareOptionsMenu (menu);
			foreach (var f in SupportFragmentManager.Visible ().Where (f => f.HasOptionsMenu))
				f.OnPrepareOptionsMenu (menu);
			return shown;
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			if (base.OnOptionsItemSelected (item))
				return true;
			foreach (var f in SupportFragmentManager.Visible ().Where (f => f.HasOptionsMenu).Reverse ())
				if (f.OnOptionsItemSelected (item))
					return true;
			return false;
		}

		// A fragment's request code carries the fragment's index in its upper bits, as AndroidX does,
		// so the result reaches the fragment that asked.
		internal void StartActivityFromFragment (Fragment fragment, Intent intent, int requestCode)
		{
			if (requestCode < 0) {
				StartActivity (intent);
				return;
			}
			int index = nextResultIndex++;
			resultFragments [index] = fragment;
			// A code above 0xffff is masked to its low 16 bits here rather than rejected, as
			// AndroidX does with an IllegalArgumentException.
			StartActivityForResult (intent, (index << 16) + (requestCode & 0xffff));
		}

		protected override void OnActivityResult (int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			int index = requestCode >> 16;
			if (index != 0 && resultFragments.TryGetValue (index, out var fragment)) {
				resultFragments.Remove (index);
				fragment.OnActivityResult (requestCode & 0xffff, (int) resultCode, data);
				return;
			}
			base.OnActivityResult (requestCode, resultCode, data);
		}
	}

	enum FragmentState {
		Initializing = 0,
		Created = 1,
		ViewCreated = 2,
		Started = 3,
		Resumed = 4,
	}

	[Register ("androidx/fragment/app/Fragment", DoNotGenerateAcw = true)]
	public partial class Fragment : Java.Lang.Object {
		internal FragmentState state;
		internal FragmentManager manager;
		internal int containerId;
		internal bool added, hidden, inBackStack;

		public Fragment () { }
		protected Fragment (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Bundle Arguments { get; set; }
		public bool HasOptionsMenu { get; set; }
		public bool RetainInstance { get; set; }
		public string Tag { get; internal set; }
		public int Id => containerId;
		public View View { get; internal set; }
		public bool IsAdded => added && manager != null;
		public bool IsHidden => hidden;
		public bool IsVisible => IsAdded && !hidden && View != null;
		public bool IsResumed => state == FragmentState.Resumed;
		/// <summary>
		/// Always false in this stub, unlike AndroidX, where it becomes true after the
		/// transaction's detach.
		/// </summary>
		public bool IsDetached => false;
		public bool IsRemoving => !added && manager != null;

		public FragmentActivity Activity => manager?.host;
		public Context Context => manager?.host;
		/// <summary>
		/// An unattached fragment falls back to the application's resources in this stub, while
		/// AndroidX throws because there is no context; GetString follows this.
		/// </summary>
		public Android.Content.Res.Resources Resources => (Context ?? Application.Context).Resources;
		public FragmentManager FragmentManager => manager;
		public FragmentManager ParentFragmentManager => manager;
		public Fragment TargetFragment { get; private set; }
		public int TargetRequestCode { get; private set; }
		public LayoutInflater LayoutInflater => LayoutInflater.From (Context);

		public void SetHasOptionsMenu (bool hasMenu) => HasOptionsMenu = hasMenu;
		public void SetTargetFragment (Fragment fragment, int requestCode)
		{
			TargetFragment = fragment;
			TargetRequestCode = requestCode;
		}

		public FragmentActivity RequireActivity () => Activity ?? throw new InvalidOperationException ("Fragment " + this + " not attached to an activity.");
		public Context RequireContext () => RequireActivity ();
		public View RequireView () => View ?? throw new InvalidOperationException ("Fragment " + this + " did not return a View from onCreateView.");

		public string GetString (int resId) => Resources.GetString (resId);
		public string GetString (int resId, params Java.Lang.Object [] formatArgs) => Resources.GetString (resId, formatArgs);

		public void StartActivity (Intent intent) => RequireActivity ().StartActivity (intent);
		/// <summary>
		/// The options bundle is dropped in this stub.
		/// </summary>
		public void StartActivity (Intent intent, Bundle options) => RequireActivity ().StartActivity (intent);
		public void StartActivityForResult (Intent intent, int requestCode) => RequireActivity ().StartActivityFromFragment (this, intent, requestCode);

		/// <summary>
		/// Every permission comes back granted in this stub with no prompt, on a later pass of the
		/// main looper, unlike AndroidX, which asks the system.
		/// </summary>
		public void RequestPermissions (string [] permissions, int requestCode)
		{
			var results = permissions.Select (p => Android.Content.PM.Permission.Granted).ToArray ();
			new Handler (Looper.MainLooper).Post (() => OnRequestPermissionsResult (requestCode, permissions, results));
		}

		public virtual void OnAttach (Context context) { }
		public virtual void OnCreate (Bundle savedInstanceState) { }
		public virtual View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
		public virtual void OnViewCreated (View view, Bundle savedInstanceState) { }
		public virtual void OnActivityCreated (Bundle savedInstanceState) { }
		public virtual void OnStart () { }
		public virtual void OnResume () { }
		public virtual void OnPause () { }
		public virtual void OnStop () { }
		public virtual void OnDestroyView () { }
		public virtual void OnDestroy () { }
		public virtual void OnDetach () { }
		public virtual void OnHiddenChanged (bool hidden) { }
		public virtual void OnSaveInstanceState (Bundle outState) { }
		public virtual void OnConfigurationChanged (Android.Content.Res.Configuration newConfig) { }
		public virtual void OnActivityResult (int requestCode, int resultCode, Intent data) { }
		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, [GeneratedEnum] Android.Content.PM.Permission [] grantResults) { }
		public virtual void OnCreateOptionsMenu (IMenu menu, MenuInflater inflater) { }
		public virtual void OnPrepareOptionsMenu (IMenu menu) { }
		public virtual bool OnOptionsItemSelected (IMenuItem item) => false;

		public override string ToString () => GetType ().Name + "{" + (Tag != null ? " tag=" + Tag : "") + (containerId != 0 ? " id=0x" + containerId.ToString ("x") : "") + "}";
	}

	[Register ("androidx/fragment/app/DialogFragment", DoNotGenerateAcw = true)]
	public partial class DialogFragment : Fragment {
		public const int StyleNormal = 0;
		public const int StyleNoTitle = 1;
		public const int StyleNoFrame = 2;
		public const int StyleNoInput = 3;

		bool cancelable = true;
		bool dismissing;

		public DialogFragment () { }
		protected DialogFragment (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public Dialog Dialog { get; private set; }
		public bool ShowsDialog { get; set; } = true;
		public int Theme { get; private set; }

		public bool Cancelable {
			get => cancelable;
			set {
				cancelable = value;
				Dialog?.SetCancelable (value);
			}
		}

		/// <summary>
		/// The style is ignored in this stub, unlike AndroidX, where it sets the dialog's frame,
		/// title and input.
		/// </summary>
		public void SetStyle (int style, int theme) => Theme = theme;

		public virtual Dialog OnCreateDialog (Bundle savedInstanceState) => new Dialog (RequireContext (), Theme);

		public virtual void OnCancel (IDialogInterface dialog) { }
		public virtual void OnDismiss (IDialogInterface dialog)
		{
			if (!dismissing)
				DismissInternal ();
		}

		public virtual void Show (FragmentManager manager, string tag)
		{
			dismissing = false;
			manager.BeginTransaction ().Add (this, tag).Commit ();
		}

		public virtual int Show (FragmentTransaction transaction, string tag)
		{
			dismissing = false;
			return transaction.Add (this, tag).Commit ();
		}

		public virtual void ShowNow (FragmentManager manager, string tag)
		{
			dismissing = false;
			manager.BeginTransaction ().Add (this, tag).CommitNow ();
		}

		public virtual void Dismiss () => DismissInternal ();
		public virtual void DismissAllowingStateLoss () => DismissInternal ();

		void DismissInternal ()
		{
			if (dismissing)
				return;
			dismissing = true;
			Dialog?.Dismiss ();
			if (IsAdded)
				manager.BeginTransaction ().Remove (this).CommitAllowingStateLoss ();
		}

		// Called by the manager before the fragment's view is made (as Android's onGetLayoutInflater makes the dialog).
		internal void CreateDialog ()
		{
			if (ShowsDialog)
				Dialog = OnCreateDialog (null);
		}

		// Called by the manager when the fragment's view is made: the dialog holds the view.
		internal View MakeDialog (View view)
		{
			if (!ShowsDialog)
				return view;
			if (Dialog == null)
				return view;
			if (view != null)
				Dialog.SetContentView (view);
			Dialog.SetCancelable (cancelable);
			Dialog.CancelEvent += (s, e) => OnCancel (Dialog);
			Dialog.DismissEvent += (s, e) => OnDismiss (Dialog);
			return view;
		}

		internal void ShowDialog () => Dialog?.Show ();

		internal void HideDialog () => Dialog?.Hide ();

		internal void DropDialog ()
		{
			var dialog = Dialog;
			if (dialog == null)
				return;
			dismissing = true;
			dialog.Dismiss ();
			Dialog = null;
			dismissing = false;
		}
	}

	[Register ("androidx/fragment/app/FragmentManager", DoNotGenerateAcw = true)]
	public partial class FragmentManager : Java.Lang.Object {
		public const int PopBackStackInclusive = 1;

		internal readonly FragmentActivity host;
		readonly List<Fragment> active = new List<Fragment> ();
		readonly List<FragmentTransaction> backStack = new List<FragmentTransaction> ();
		readonly List<Action> pending = new List<Action> ();
		readonly List<IOnBackStackChangedListener> listeners = new List<IOnBackStackChangedListener> ();
		FragmentState hostState;
		bool executing, scheduled;
		int nextId;

		internal FragmentManager (FragmentActivity host, Fragment parent)
		{
			this.host = host;
		}

		protected FragmentManager (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public interface IOnBackStackChangedListener : IJavaObject, Java.Interop.IJavaPeerable {
			void OnBackStackChanged ();
		}

		public interface IBackStackEntry : IJavaObject, Java.Interop.IJavaPeerable {
			int Id { get; }
			string Name { get; }
		}

		public int BackStackEntryCount => backStack.Count;
		public IList<Fragment> Fragments => active.Where (f => f.added).ToList ();
		public bool IsDestroyed => hostState == FragmentState.Initializing && host.IsDestroyed;
		/// <summary>
		/// Always false in this stub, because state is never saved; AndroidX reports true after the
		/// host saves its state.
		/// </summary>
		public bool IsStateSaved => false;

		public IBackStackEntry GetBackStackEntryAt (int index) => backStack [index];

		public FragmentTransaction BeginTransaction () => new FragmentTransaction (this);

		public Fragment FindFragmentById (int id)
		{
			for (int i = active.Count - 1; i >= 0; i--)
				if (active [i].added && active [i].containerId == id)
					return active [i];
			return active.LastOrDefault (f => f.added && f.View != null && f.View.Id == id);
		}

		public Fragment FindFragmentByTag (string tag)
		{
			if (tag == null)
				return null;
			return active.LastOrDefault (f => f.added && f.Tag == tag) ?? active.LastOrDefault (f => f.Tag == tag);
		}

		public void AddOnBackStackChangedListener (IOnBackStackChangedListener listener) => listeners.Add (listener);
		public void RemoveOnBackStackChangedListener (IOnBackStackChangedListener listener) => listeners.Remove (listener);

		public void InvalidateOptionsMenu () => host?.InvalidateOptionsMenu ();

		public void PopBackStack () => Enqueue (() => Pop (null, 0));
		public void PopBackStack (string name, int flags) => Enqueue (() => Pop (name, flags));
		/// <summary>
		/// The id is turned into the entry's name here, so an id that matches no entry gives a null
		/// name and pops the top entry, or every entry with the inclusive flag, where AndroidX pops
		/// nothing; with duplicate names the last entry of that name is the one matched.
		/// </summary>
		public void PopBackStack (int id, int flags) => Enqueue (() => Pop (backStack.FirstOrDefault (t => t.Id == id)?.Name, flags));

		public bool PopBackStackImmediate ()
		{
			ExecutePendingTransactions ();
			return Pop (null, 0);
		}

		public bool PopBackStackImmediate (string name, int flags)
		{
			ExecutePendingTransactions ();
			return Pop (name, flags);
		}

		public bool ExecutePendingTransactions ()
		{
			if (executing)
				return false;
			bool any = false;
			executing = true;
			try {
				while (true) {
					Action next;
					lock (pending) {
						if (pending.Count == 0)
							break;
						next = pending [0];
						pending.RemoveAt (0);
					}
					next ();
					any = true;
				}
			} finally {
				executing = false;
			}
			return any;
		}

		internal void Enqueue (Action action)
		{
			lock (pending) {
				pending.Add (action);
				if (scheduled)
					return;
				scheduled = true;
			}
			new Handler (Looper.MainLooper).Post (() => {
				lock (pending)
					scheduled = false;
				ExecutePendingTransactions ();
			});
		}

		internal int Commit (FragmentTransaction t, bool now)
		{
			if (t.AddedToBackStack)
				t.id = nextId++;
			if (now) {
				Run (t);
			} else {
				Enqueue (() => Run (t));
			}
			return t.AddedToBackStack ? t.id : -1;
		}

		internal IEnumerable<Fragment> Visible () => active.Where (f => f.added && !f.hidden && f.state >= FragmentState.Created).ToList ();

		void Run (FragmentTransaction t)
		{
			t.removed.Clear ();
			foreach (var op in t.ops) {
				switch (op.Kind) {
				case OpKind.Add:
					Attach (op.Fragment, op.ContainerId, op.Tag);
					break;
				case OpKind.Replace:
					foreach (var old in active.Where (f => f.added && f.containerId == op.ContainerId && f != op.Fragment).ToList ()) {
						t.removed.Add (old);
						Detach (old, t.AddedToBackStack);
					}
					Attach (op.Fragment, op.ContainerId, op.Tag);
					break;
				case OpKind.Remove:
					if (op.Fragment.added)
						t.removed.Add (op.Fragment);
					Detach (op.Fragment, t.AddedToBackStack);
					break;
				case OpKind.Show:
					SetHidden (op.Fragment, false);
					break;
				case OpKind.Hide:
					SetHidden (op.Fragment, true);
					break;
				}
			}
			if (t.AddedToBackStack) {
				backStack.Add (t);
				BackStackChanged ();
			}
		}

		bool Pop (string name, int flags)
		{
			if (backStack.Count == 0)
				return false;
			int index = backStack.Count - 1;
			if (name != null) {
				index = backStack.FindLastIndex (t => t.Name == name);
				if (index < 0)
					return false;
				if ((flags & PopBackStackInclusive) == 0)
					index++;
				else
					while (index > 0 && backStack [index - 1].Name == name)
						index--;
			} else if ((flags & PopBackStackInclusive) != 0) {
				index = 0;
			}
			if (index >= backStack.Count)
				return false;
			while (backStack.Count > index) {
				var t = backStack [backStack.Count - 1];
				backStack.RemoveAt (backStack.Count - 1);
				Reverse (t);
			}
			BackStackChanged ();
			return true;
		}

		void Reverse (FragmentTransaction t)
		{
			for (int i = t.ops.Count - 1; i >= 0; i--) {
				var op = t.ops [i];
				switch (op.Kind) {
				case OpKind.Add:
				case OpKind.Replace:
					Detach (op.Fragment, false);
					break;
				case OpKind.Show:
					SetHidden (op.Fragment, true);
					break;
				case OpKind.Hide:
					SetHidden (op.Fragment, false);
					break;
				}
			}
			foreach (var f in t.removed)
				Attach (f, f.containerId, f.Tag);
		}

		void BackStackChanged ()
		{
			foreach (var l in listeners.ToList ())
				l.OnBackStackChanged ();
		}

		void Attach (Fragment f, int containerId, string tag)
		{
			if (f.manager != null && f.manager != this)
				throw new InvalidOperationException ("Fragment " + f + " already added to another FragmentManager.");
			if (f.added && f.manager == this)
				return;
			f.manager = this;
			f.containerId = containerId;
			if (tag != null)
				f.Tag = tag;
			f.added = true;
			f.inBackStack = false;
			active.Remove (f);
			active.Add (f);
			MoveTo (f, hostState);
		}

		void Detach (Fragment f, bool keep)
		{
			if (!f.added)
				return;
			f.added = false;
			f.inBackStack = keep;
			MoveTo (f, keep ? FragmentState.Created : FragmentState.Initializing);
			if (!keep) {
				active.Remove (f);
				f.manager = null;
			}
		}

		void SetHidden (Fragment f, bool hidden)
		{
			if (f.hidden == hidden)
				return;
			f.hidden = hidden;
			if (f.View != null)
				f.View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
			if (f is DialogFragment d) {
				if (hidden)
					d.HideDialog ();
				else if (f.state >= FragmentState.Started)
					d.ShowDialog ();
			}
			f.OnHiddenChanged (hidden);
		}

		internal void MoveHostTo (FragmentState state)
		{
			hostState = state;
			foreach (var f in active.ToList ())
				if (f.added)
					MoveTo (f, state);
				else if (state == FragmentState.Initializing)
					MoveTo (f, state);
			if (state == FragmentState.Initializing) {
				backStack.Clear ();
				active.Clear ();
			}
		}

		void MoveTo (Fragment f, FragmentState target)
		{
			while (f.state < target) {
				switch (f.state) {
				case FragmentState.Initializing:
					f.OnAttach (host);
					// The saved state is always null in this stub, so no fragment gets a bundle
					// back in OnCreate, OnActivityCreated or OnViewCreated.
					f.OnCreate (null);
					break;
				case FragmentState.Created:
					CreateView (f);
					f.OnActivityCreated (null);
					break;
				case FragmentState.ViewCreated:
					f.OnStart ();
					if (!f.hidden)
						(f as DialogFragment)?.ShowDialog ();
					break;
				case FragmentState.Started:
					f.OnResume ();
					break;
				}
				f.state++;
			}
			while (f.state > target) {
				switch (f.state) {
				case FragmentState.Resumed:
					f.OnPause ();
					break;
				case FragmentState.Started:
					(f as DialogFragment)?.HideDialog ();
					f.OnStop ();
					break;
				case FragmentState.ViewCreated:
					f.OnDestroyView ();
					DestroyView (f);
					break;
				case FragmentState.Created:
					f.OnDestroy ();
					f.OnDetach ();
					break;
				}
				f.state--;
			}
		}

		void CreateView (Fragment f)
		{
			ViewGroup container = null;
			if (f.containerId != 0) {
				container = host.FindViewById (f.containerId) as ViewGroup;
				if (container == null)
					throw new ArgumentException ("No view found for id 0x" + f.containerId.ToString ("x") + " for fragment " + f);
			}
			(f as DialogFragment)?.CreateDialog ();
			var view = f.OnCreateView (LayoutInflater.From (host), container, null);
			if (f is DialogFragment d)
				view = d.MakeDialog (view);
			f.View = view;
			if (view == null)
				return;
			if (container != null) {
				if (view.Parent is ViewGroup oldParent)
					oldParent.RemoveView (view);
				container.AddView (view);
			}
			if (f.hidden)
				view.Visibility = ViewStates.Gone;
			f.OnViewCreated (view, null);
		}

		void DestroyView (Fragment f)
		{
			if (f is DialogFragment d)
				d.DropDialog ();
			if (f.View?.Parent is ViewGroup parent)
				parent.RemoveView (f.View);
			f.View = null;
		}
	}

	enum OpKind { Add, Replace, Remove, Show, Hide }

	sealed class FragmentOp {
		public OpKind Kind;
		public Fragment Fragment;
		public int ContainerId;
		public string Tag;
	}

	[Register ("androidx/fragment/app/FragmentTransaction", DoNotGenerateAcw = true)]
	public partial class FragmentTransaction : Java.Lang.Object, FragmentManager.IBackStackEntry {
		public const int TransitNone = 0;
		public const int TransitFragmentOpen = 4097;
		public const int TransitFragmentClose = 8194;
		public const int TransitFragmentFade = 4099;

		readonly FragmentManager manager;
		internal readonly List<FragmentOp> ops = new List<FragmentOp> ();
		internal readonly List<Fragment> removed = new List<Fragment> ();
		internal int id = -1;
		bool committed;

		internal FragmentTransaction (FragmentManager manager)
		{
			this.manager = manager;
		}

		protected FragmentTransaction (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public int Id => id;
		public string Name { get; private set; }
		internal bool AddedToBackStack { get; private set; }

		FragmentTransaction Op (OpKind kind, Fragment fragment, int containerId = 0, string tag = null)
		{
			if (fragment == null)
				throw new ArgumentNullException ("Fragment is null");
			ops.Add (new FragmentOp { Kind = kind, Fragment = fragment, ContainerId = containerId, Tag = tag });
			return this;
		}

		public FragmentTransaction Add (Fragment fragment, string tag) => Op (OpKind.Add, fragment, 0, tag);
		public FragmentTransaction Add (int containerViewId, Fragment fragment) => Op (OpKind.Add, fragment, containerViewId);
		public FragmentTransaction Add (int containerViewId, Fragment fragment, string tag) => Op (OpKind.Add, fragment, containerViewId, tag);
		public FragmentTransaction Replace (int containerViewId, Fragment fragment) => Op (OpKind.Replace, fragment, containerViewId);
		public FragmentTransaction Replace (int containerViewId, Fragment fragment, string tag) => Op (OpKind.Replace, fragment, containerViewId, tag);
		public FragmentTransaction Remove (Fragment fragment) => Op (OpKind.Remove, fragment);
		public FragmentTransaction Show (Fragment fragment) => Op (OpKind.Show, fragment);
		public FragmentTransaction Hide (Fragment fragment) => Op (OpKind.Hide, fragment);

		public FragmentTransaction AddToBackStack (string name)
		{
			AddedToBackStack = true;
			Name = name;
			return this;
		}

		/// <summary>
		/// Animations, transitions and reordering are ignored in this stub; each operation takes
		/// effect at once, in the order it was added.
		/// </summary>
		public FragmentTransaction SetCustomAnimations (int enter, int exit) => this;
		public FragmentTransaction SetCustomAnimations (int enter, int exit, int popEnter, int popExit) => this;
		public FragmentTransaction SetTransition (int transit) => this;
		public FragmentTransaction SetReorderingAllowed (bool reorderingAllowed) => this;

		public int Commit () => Finish (false);
		public int CommitAllowingStateLoss () => Finish (false);
		public void CommitNow () => Finish (true);
		public void CommitNowAllowingStateLoss () => Finish (true);

		int Finish (bool now)
		{
			if (committed)
				throw new InvalidOperationException ("commit already called");
			committed = true;
			return manager.Commit (this, now);
		}
	}
}
