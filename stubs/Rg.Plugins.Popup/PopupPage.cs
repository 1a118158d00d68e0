// Stand-in for Rg.Plugins.Popup's PopupPage: a ContentPage shown over the current screen by PopupNavigation.
using Rg.Plugins.Popup.Contracts;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
	public class PopupPage : ContentPage
	{
		/// <summary>
		/// This stub defaults to null, while Rg.Plugins.Popup's PopupPage defaults to a
		/// ScaleAnimation.
		/// </summary>
		public static readonly BindableProperty AnimationProperty =
			BindableProperty.Create(nameof(Animation), typeof(IPopupAnimation), typeof(PopupPage));

		public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
			BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

		public IPopupAnimation Animation
		{
			get => (IPopupAnimation)GetValue(AnimationProperty);
			set => SetValue(AnimationProperty, value);
		}

		public bool CloseWhenBackgroundIsClicked
		{
			get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty);
			set => SetValue(CloseWhenBackgroundIsClickedProperty, value);
		}
	}
}
