// Stand-in for Rg.Plugins.Popup's PopupNavigation: a real stack of the popups shown, each sent its Appearing/Disappearing.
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

	/// <summary>The platform's part (DependencyService): a popup pushed is put on screen, its elements' renderers made.</summary>
	public interface IPopupPlatform
	{
		Task AddAsync(PopupPage page);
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
	public class PopupNavigation : IPopupNavigation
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
			Xamarin.Forms.DependencyService.Get<IPopupPlatform>()?.AddAsync(page);
			page.SendAppearing();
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
			page.SendDisappearing();
			return Task.CompletedTask;
		}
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
