// Stand-in for Xamarin.Forms' Android platform (not available here): Forms pages shown inside AndroidX fragments and activities, with a navigation stack and Appearing/Disappearing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Forms.Internals;
using AView = Android.Views.View;
using AFragment = AndroidX.Fragment.App.Fragment;

namespace Xamarin.Forms.Platform.Android {

	public static class PageExtensions {
		public static AFragment CreateSupportFragment (this Page view, Context context) => new PageFragment (view);
	}

	/// <summary>A fragment whose view hosts a Forms page (and the pages pushed over it); the fragment hands over the view and nothing more.</summary>
	public class PageFragment : AFragment {
		public PageFragment (Page page)
		{
			Navigation = new PageNavigation (page);
		}

		public PageNavigation Navigation { get; }

		/// <summary>The page the fragment was made for.</summary>
		public Page RootPage => Navigation.Root;

		/// <summary>The page shown now: the top of the navigation stack.</summary>
		public Page Page => Navigation.CurrentPage;

		public override AView OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => new PageHostView (inflater.Context, Navigation);

		public override void OnDestroyView ()
		{
			(View as PageHostView)?.Detach ();
			base.OnDestroyView ();
		}
	}

	/// <summary>The Android view of a hosted Forms page: Page is the Forms page on screen (the host prints its elements).</summary>
	public class PageHostView : FrameLayout {
		PageNavigation navigation;

		protected PageHostView (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public PageHostView (Context context, PageNavigation navigation) : base (context)
		{
			this.navigation = navigation;
			navigation.Views.Add (this);
			navigation.LayOut ();
		}

		public PageHostView (Context context, Page page) : this (context, new PageNavigation (page)) { }

		public PageNavigation Navigation => navigation;

		// As Xamarin.Forms' page renderer: the page appears when its view is attached to the window and disappears when detached.
		protected override void OnAttachedToWindow ()
		{
			base.OnAttachedToWindow ();
			navigation?.SetVisible (true);
		}

		protected override void OnDetachedFromWindow ()
		{
			navigation?.SetVisible (false);
			base.OnDetachedFromWindow ();
		}

		/// <summary>The Forms page shown now.</summary>
		public Page Page => navigation?.CurrentPage;

		internal void Detach () => navigation?.Views.Remove (this);
	}

	/// <summary>
	/// The navigation of a hosted page: pushes and modal pushes stack pages over it, pops take them off;
	/// the top page is the one shown and gets Appearing while its host is on screen.
	/// </summary>
	public class PageNavigation : INavigation {
		readonly List<Page> stack = new List<Page> ();
		readonly List<Page> modal = new List<Page> ();
		internal readonly List<PageHostView> Views = new List<PageHostView> ();
		bool visible;

		public PageNavigation (Page root)
		{
			Root = root ?? throw new ArgumentNullException (nameof (root));
			Adopt (root);
			stack.Add (root);
		}

		public Page Root { get; }

		public Page CurrentPage => modal.LastOrDefault () ?? stack.Last ();

		public bool IsVisible => visible;

		public IReadOnlyList<Page> NavigationStack => stack.ToList ();

		public IReadOnlyList<Page> ModalStack => modal.ToList ();

		public event EventHandler CurrentPageChanged;

		void Adopt (Page page)
		{
			if (page.Parent == null && Application.Current != null && page != Application.Current.MainPage)
				page.Parent = Application.Current;
			if (page.Navigation is NavigationProxy proxy && proxy.Inner == null)
				proxy.Inner = this;
			Platform.AttachRenderers (page, Views.FirstOrDefault ()?.Context ?? Forms.Context);
		}

		internal void SetVisible (bool value)
		{
			if (visible == value)
				return;
			visible = value;
			if (value) {
				LayOut ();
				CurrentPage.SendAppearing ();
			} else {
				CurrentPage.SendDisappearing ();
			}
		}

		internal void LayOut ()
		{
			var page = CurrentPage;
			var size = Device.Info?.ScaledScreenSize ?? new Size (411, 731);
			try {
				page.Layout (new Rectangle (0, 0, size.Width, size.Height));
			} catch (Exception e) {
				System.Diagnostics.Debug.WriteLine ("Layout of " + page + " failed: " + e.Message);
			}
		}

		void Change (Action change)
		{
			var old = CurrentPage;
			change ();
			var now = CurrentPage;
			if (old == now)
				return;
			if (visible) {
				old.SendDisappearing ();
				LayOut ();
				now.SendAppearing ();
			}
			CurrentPageChanged?.Invoke (this, EventArgs.Empty);
		}

		public Task PushAsync (Page page) => PushAsync (page, true);

		public Task PushAsync (Page page, bool animated)
		{
			Adopt (page);
			Change (() => stack.Add (page));
			return Task.CompletedTask;
		}

		public Task<Page> PopAsync () => PopAsync (true);

		public Task<Page> PopAsync (bool animated)
		{
			if (stack.Count < 2)
				return Task.FromResult<Page> (null);
			var page = stack.Last ();
			Change (() => stack.Remove (page));
			return Task.FromResult (page);
		}

		public Task PopToRootAsync () => PopToRootAsync (true);

		public Task PopToRootAsync (bool animated)
		{
			Change (() => stack.RemoveRange (1, stack.Count - 1));
			return Task.CompletedTask;
		}

		public Task PushModalAsync (Page page) => PushModalAsync (page, true);

		public Task PushModalAsync (Page page, bool animated)
		{
			Adopt (page);
			Change (() => modal.Add (page));
			return Task.CompletedTask;
		}

		public Task<Page> PopModalAsync () => PopModalAsync (true);

		public Task<Page> PopModalAsync (bool animated)
		{
			if (modal.Count == 0)
				return Task.FromResult<Page> (null);
			var page = modal.Last ();
			Change (() => modal.Remove (page));
			return Task.FromResult (page);
		}

		public void InsertPageBefore (Page page, Page before)
		{
			int index = stack.IndexOf (before);
			if (index < 0)
				throw new ArgumentException ("before must be in the navigation stack");
			Adopt (page);
			stack.Insert (index, page);
		}

		public void RemovePage (Page page)
		{
			if (page == Root)
				throw new InvalidOperationException ("The root page cannot be removed.");
			Change (() => stack.Remove (page));
		}
	}
}
