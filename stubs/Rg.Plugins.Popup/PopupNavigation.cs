// Stand-in for Rg.Plugins.Popup's PopupNavigation: a real stack of the popups pushed, each shown (on a device: over the activity Popup.Init was last given) and sent its Appearing/Disappearing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;

namespace Rg.Plugins.Popup.Contracts
{
	public interface IPopupNavigation
	{
		IReadOnlyList<PopupPage> PopupStack { get; }
		Task PushAsync(PopupPage page, bool animate = true);
		Task PopAsync(bool animate = true);
	}

	/// <summary>The look of a popup coming in and going out, as the XAML sets it.</summary>
	public interface IPopupAnimation
	{
		uint DurationIn { get; }
		uint DurationOut { get; }
	}
}

namespace Rg.Plugins.Popup.Services
{
	public partial class PopupNavigation : IPopupNavigation
	{
		static IPopupNavigation instance;

		public static IPopupNavigation Instance
		{
			get => instance ?? (instance = new PopupNavigation());
			set => instance = value;
		}

		readonly List<PopupPage> stack = new List<PopupPage>();

		public IReadOnlyList<PopupPage> PopupStack
		{
			get { lock (stack) return stack.ToList(); }
		}

		public Task PushAsync(PopupPage page, bool animate = true)
		{
			if (page == null)
				throw new ArgumentNullException(nameof(page));
			lock (stack)
			{
				if (stack.Contains(page))
					throw new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again");
				stack.Add(page);
			}
			Add(page);
			return Task.CompletedTask;
		}

		public Task PopAsync(bool animate = true)
		{
			PopupPage page;
			lock (stack)
			{
				if (stack.Count == 0)
					throw new IndexOutOfRangeException("No Page in PopupStack");
				page = stack[stack.Count - 1];
				stack.RemoveAt(stack.Count - 1);
			}
			Remove(page);
			return Task.CompletedTask;
		}

#if NETSTANDARD
		// With no device, a popup is on screen from its push to its pop.
		static void Add(PopupPage page) => page.SendAppearing();

		static void Remove(PopupPage page) => page.SendDisappearing();
#endif
	}
}

namespace Rg.Plugins.Popup.Extensions
{
	using Rg.Plugins.Popup.Services;
	using Xamarin.Forms;

	public static class NavigationExtension
	{
		public static Task PushPopupAsync(this INavigation navigation, PopupPage page, bool animate = true)
			=> PopupNavigation.Instance.PushAsync(page, animate);

		public static Task PopPopupAsync(this INavigation navigation, bool animate = true)
			=> PopupNavigation.Instance.PopAsync(animate);
	}
}
