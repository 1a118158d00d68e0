// Stand-in for Rg.Plugins.Popup's Android platform (its Android build): a popup's view goes into the decor view of the activity Popup.Init was last given, and out of it when popped; the page appears while that view is attached to the window.
using Android.App;
using Android.Views;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Platform.Android;

namespace Rg.Plugins.Popup.Services
{
	public partial class PopupNavigation
	{
		static readonly System.Runtime.CompilerServices.ConditionalWeakTable<PopupPage, PageHostView> views = new System.Runtime.CompilerServices.ConditionalWeakTable<PopupPage, PageHostView>();

		static void Add(PopupPage page)
		{
			if (!((Popup.Context as Activity)?.Window?.DecorView is ViewGroup decor))
				return;
			var view = new PageHostView(decor.Context, page);
			views.AddOrUpdate(page, view);
			decor.AddView(view);
		}

		static void Remove(PopupPage page)
		{
			if (views.TryGetValue(page, out var view))
				(view.Parent as ViewGroup)?.RemoveView(view);
		}
	}
}
