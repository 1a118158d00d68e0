/*
 * Builds the row template for the delivery time slot list. Each row is a white horizontal strip
 * inside a light grey layout, holding a check mark, the slot time, an optional saving, a premium
 * surcharge and small indicator icons. Every view is bound by property name to the row's item, and
 * selection turns the strip green. The alcohol icon's tap command comes from the DeliveryTimes
 * element's binding context rather than the row item. Styles and the converter are read from
 * Application.Current.Resources each time a cell is built, so those keys must exist or the
 * dictionary lookup throws.
 */
using SharedForms.ViewModels;
using Rg.Plugins.Popup.Services;
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace SharedForms.Views
{
    public partial class ExpressDeliveryTimePage : ContentPage
	{
        /// <summary>
        /// The factory runs for each cell the list creates, so every row gets its own fresh set of
        /// views and none are shared between rows.
        /// </summary>
        protected DataTemplate LoadDataTemplate() {
            return new DataTemplate(() =>
             {
				// The grey background shows only through the inner strip's 2.5 bottom margin,
				// drawing a thin separator under each row.
				var _selectionFrame = new StackLayout
                  {
                      BackgroundColor = Color.FromHex("#F4F4F3"),
                      Margin = 0,
                      Padding = 0,
                      Spacing = 0
                  };
                 var _innerFrame = new StackLayout()
                 {
                     Margin = new Thickness(0, 0, 0, 2.5),
                     HorizontalOptions = LayoutOptions.FillAndExpand,
                     VerticalOptions = LayoutOptions.FillAndExpand,
                     BackgroundColor = Color.White,
                     Orientation = StackOrientation.Horizontal,
					Padding = new Thickness(20, 10)
                 };
                 // While the item's Selected is true the strip turns green; when it turns false
                 // the setter is undone and the white background returns.
                 _innerFrame.Triggers.Add(new DataTrigger(typeof(StackLayout))
                 {
                     Binding = new Binding("Selected"),
                     Value = true,
					Setters = { new Setter { Property = StackLayout.BackgroundColorProperty, Value = Color.FromRgb(64, 130, 69) } }
                 });

				//SELECTED CHECK MARK
                   var checkMarkImage = new Image() {
                     Aspect = Aspect.AspectFit,
                     HeightRequest = 12,
                     HorizontalOptions = LayoutOptions.Start,
					Source = Device.RuntimePlatform == Device.Android ? "checkmark_white" : "CheckmarkIcon.png"
                 };

                 // Bound to the same Selected flag as the trigger, so the check mark appears only
                 // on the green, selected row.
                 checkMarkImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("Selected"));
                 _innerFrame.Children.Add(checkMarkImage);
                // With AspectFit and a 15 by 12 box, the icon scales to fit without stretching.
                checkMarkImage.WidthRequest = 15;

                 var TimeLabel = new Label
                 {
                     FontAttributes = FontAttributes.Bold,
                     FontSize = 15,
                     HorizontalOptions = LayoutOptions.StartAndExpand,
                     LineBreakMode = LineBreakMode.NoWrap,
                     Style = (Style)Application.Current.Resources["timeslotTextStyle"]

                 };
                 // StartAndExpand lets the time take the spare width, and NoWrap keeps it on one
                 // line.
                 TimeLabel.SetBinding(Label.TextProperty, "FormattedDeliveryProperty");
                 // Values set directly on the label take precedence over the same properties in
                 // the style assigned above.
                 TimeLabel.TextColor = Color.FromRgb(45, 50, 62);
                 TimeLabel.TextDecorations = TextDecorations.None;
                 TimeLabel.VerticalOptions = LayoutOptions.CenterAndExpand;

                 _innerFrame.Children.Add(TimeLabel);

                //IF THERE ARE STEERING DISCOUNTS LABEL
                var savingsLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start,
                    Style = (Style)Application.Current.Resources["steeringDiscountStyle"]
                };
                // Visibility runs SteeringDiscount through the shared converter, while the text
                // uses a format string, so a discount of 2 reads "   SAVE $2", with the leading
                // spaces padding it away from the time.
                savingsLabel.SetBinding(StackLayout.IsVisibleProperty, new Binding("SteeringDiscount", BindingMode.OneWay, Application.Current.Resources["decimalToBoolConverter"] as IValueConverter));
				savingsLabel.SetBinding(Label.TextProperty, new Binding("SteeringDiscount", BindingMode.OneWay, null, null, "   SAVE ${0}"));
				savingsLabel.TextColor = Color.FromRgb(64, 130, 69);
                savingsLabel.VerticalOptions = LayoutOptions.CenterAndExpand;

                 _innerFrame.Children.Add(savingsLabel);

                 var PremiumTimeLabel = new Label
                 {
                     FontSize = 12,
                     HorizontalOptions = LayoutOptions.End,
                     HorizontalTextAlignment = TextAlignment.End,
					Style = (Style)Application.Current.Resources["premiumSlotStyle"]
                 };
                 // Shown only when PremiumSlot is true; a PremiumAmount of 3 is displayed as "+
                 // $3".
                 PremiumTimeLabel.SetBinding(StackLayout.IsVisibleProperty, new Binding("PremiumSlot"));
                 PremiumTimeLabel.SetBinding(Label.TextProperty, new Binding("PremiumAmount", BindingMode.OneWay, null, null, "+ ${0}"));
                 PremiumTimeLabel.TextColor = Color.FromRgb(64, 130, 69);
                 PremiumTimeLabel.TextDecorations = TextDecorations.None;
                 PremiumTimeLabel.VerticalOptions = LayoutOptions.CenterAndExpand;

                 _innerFrame.Children.Add(PremiumTimeLabel);

                 // Starts hidden, and nothing in this template binds or shows it.
                 var availabilityLabel = new Label
                 {
                     FontSize = 12,
                     HorizontalOptions = LayoutOptions.End,
                     HorizontalTextAlignment = TextAlignment.End,
                     IsVisible = false,
                     Style = (Style)Application.Current.Resources["timeslotAvailabilityStyle"],
					TextColor = Color.FromRgb(145, 147, 157),
                     VerticalOptions = LayoutOptions.CenterAndExpand,
                 };

                 _innerFrame.Children.Add(availabilityLabel);

				// Android takes a bare resource name while other platforms take a path with an
				// extension. InputTransparent is false so the icon can receive taps.
				var alcoholNotice = new CachedImage()
				{
					Aspect = Aspect.AspectFit,
					AutomationId = "AlcoholRestricted",
                    HorizontalOptions = LayoutOptions.End,
                    InputTransparent = false,
                    Source = Device.RuntimePlatform == Device.Android ? "AlcoholUnavailable" : "Icons/alcoholUnavailable.png",
                    Style = (Style)Application.Current.Resources["deliveryIndicationStyle"],
                    WidthRequest = 20
				};
                // The accessible name matches the AutomationId, so UI tests and screen readers
                // find the icon by the same string.
                AutomationProperties.SetIsInAccessibleTree(alcoholNotice, true);
                AutomationProperties.SetName(alcoholNotice, "AlcoholRestricted");
                alcoholNotice.SetBinding(StackLayout.IsVisibleProperty, new Binding("AlcoholRestricted"));
                var tapGestureRecognizer = new TapGestureRecognizer();
                // The binding's source is the DeliveryTimes element, so the path reaches its view
                // model's command rather than the row item. No CommandParameter is set, so the
                // command is not told which slot was tapped.
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.AlcoholRestrictedCommand", source: DeliveryTimes));
                alcoholNotice.GestureRecognizers.Add(tapGestureRecognizer);
                 _innerFrame.Children.Add(alcoholNotice);

                var EcoFriendlyNotice = new CachedImage()
		        {
		            Aspect = Aspect.AspectFit,
                    AutomationId = "EcoFriendly",
                    HorizontalOptions = LayoutOptions.End,
                    Source = Device.RuntimePlatform == Device.Android ? "DeliveryEco" : "Icons/DeliveryEco.png",
                    Style = (Style)Application.Current.Resources["deliveryIndicationStyle"],
                    WidthRequest = 20
                };
                // The accessible name matches the AutomationId, as on the alcohol icon.
                AutomationProperties.SetIsInAccessibleTree(EcoFriendlyNotice, true);
                AutomationProperties.SetName(EcoFriendlyNotice, "EcoFriendly");
                // Shown from the item's EcoFriendly flag; unlike the alcohol icon it has no tap
                // handler.
                EcoFriendlyNotice.SetBinding(StackLayout.IsVisibleProperty, new Binding("EcoFriendly"));
                 _innerFrame.Children.Add(EcoFriendlyNotice);

				var earlyBirdNotice = new CachedImage()
				{
					Aspect = Aspect.AspectFit,
					AutomationId = "IsEarlyAM",
					HorizontalOptions = LayoutOptions.End,
					Source = Device.RuntimePlatform == Device.Android ? "EarlyMorning" : "Icons/EarlyMorning.png",
                    Style = (Style)Application.Current.Resources["deliveryIndicationStyle"],
                    WidthRequest = 20
                  };
                // The accessible name matches the AutomationId, as on the other icons.
                AutomationProperties.SetIsInAccessibleTree(earlyBirdNotice, true);
                AutomationProperties.SetName(earlyBirdNotice, "IsEarlyAM");

				// Shown from the item's IsEarlyAM flag, with no tap handler.
				earlyBirdNotice.SetBinding(StackLayout.IsVisibleProperty, new Binding("IsEarlyAM"));
                _innerFrame.Children.Add(earlyBirdNotice);

                 _selectionFrame.Children.Add(_innerFrame);

                 // The grey outer layout becomes the cell's view, so each row carries its own
                 // separator.
                 return new ViewCell
                 {
                     View = _selectionFrame

                 };
            });
        }
    }
}
