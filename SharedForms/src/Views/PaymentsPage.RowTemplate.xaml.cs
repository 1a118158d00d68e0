/*
 * Builds, in code, the row template for the page's payment list and looks up the value converters
 * that template needs. LoadDataTemplate returns a DataTemplate whose factory creates a fresh row
 * each time it runs. Each row is a tappable vertical stack holding a horizontal line, then a
 * one-unit divider; the line has a circular marker, a column of account labels and an Edit button.
 * Data bindings read the payment item, while the commands and the marker's visibility are bound
 * with the page as source. GetConverter supplies converters by resource key, checking the page's
 * resources before the application's.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace SharedForms.Views
{
    public partial class PaymentsPage : ContentPage
    {
        #region business logic

        /// <summary>
        /// Returns the template typed as object; callers receive a DataTemplate and can assign it
        /// where a template is expected.
        /// </summary>
        private object LoadDataTemplate()
        {
            // The factory runs once per realised row, so every view, binding and trigger below is
            // created anew and never shared between rows, since a view can have only one parent.
            var dataTemplate = new DataTemplate(() =>
            {
                var tapGestureRecognizer = new TapGestureRecognizer();
                tapGestureRecognizer.NumberOfTapsRequired = 1;
                // Source is the page itself, so the path resolves against a page property named
                // ItemTappedCommand, not against the page's BindingContext.
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ItemTappedCommand", source: this));
                // The path "." passes the row's own binding context, the payment item, as the
                // command parameter.
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                // The tap recogniser sits on the outermost stack, so a tap anywhere in the row,
                // including on the divider, raises ItemTappedCommand.
                var item = new StackLayout()
                {
                    GestureRecognizers =
                    {
                        tapGestureRecognizer
                    },
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    BackgroundColor = Color.White,
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0
                };

                // The horizontal padding of 25 insets the marker, labels and button from the row
                // edges; the outer stack has no padding.
                var display = new StackLayout()
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(25, 10),
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 10,
                    VerticalOptions = LayoutOptions.Start
                };

                // With HeightRequest and WidthRequest both 20, the ellipse is drawn as a circle.
                var checkRadio = new Ellipse() { HeightRequest = 20 };
                // Visibility comes from a page property, so one page value shows or hides the
                // marker in every row at once.
                checkRadio.SetBinding(Ellipse.IsVisibleProperty, new Binding("IsRadioButtonVisible", source: this));
                checkRadio.Stroke = new BrushTypeConverter().ConvertFromInvariantString("#444444") as Brush;
                checkRadio.StrokeThickness = 1;
                checkRadio.VerticalOptions = LayoutOptions.CenterAndExpand;
                checkRadio.WidthRequest = 20;

                var checkRadioDoubleTrigger = new DataTrigger(typeof(Ellipse));
                // The item's Id is passed through the converter stored under this key; when its
                // output matches Value, the setters below apply.
                checkRadioDoubleTrigger.Binding = new Binding("Id", converter: GetConverter("isCurrentPaymentBoolConverter"));
                checkRadioDoubleTrigger.Value = "true";
                // These three setters replace the outline with a solid fill; when the condition
                // stops matching, the trigger restores the stroke and thickness of 1 set above.
                checkRadioDoubleTrigger.Setters.Add(new Setter
                {
                    Property = Ellipse.FillProperty,
                    Value = new BrushTypeConverter().ConvertFromInvariantString("#408245")
                });
                checkRadioDoubleTrigger.Setters.Add(new Setter
                {
                    Property = Ellipse.StrokeProperty,
                    Value = new BrushTypeConverter().ConvertFromInvariantString("Transparent")
                });
                checkRadioDoubleTrigger.Setters.Add(new Setter
                {
                    Property = Ellipse.StrokeThicknessProperty,
                    Value = 0d
                });

                // The trigger must be attached to the ellipse itself, because DataTrigger was
                // created for the Ellipse type.
                checkRadio.Triggers.Add(checkRadioDoubleTrigger);
                display.Children.Add(checkRadio);

                var bankInformation = new StackLayout()
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };

                var cardType = new Label()
                {
                    AutomationId = "CardType",
                    FontAttributes = (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString("Bold"),
                    FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("13"),
                    TextColor = new Color(0.2666666805744171, 0.2666666805744171, 0.2666666805744171, 1),
                    VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Center")
                };
                AutomationProperties.SetIsInAccessibleTree(cardType, true);
                AutomationProperties.SetName(cardType, "CardType");
                // Visibility is driven by the raw CardType through the converter, while the text
                // shows the separate CardTypeFormatted value.
                cardType.SetBinding(Label.IsVisibleProperty, new Binding("CardType", converter: GetConverter("stringNullOrEmptyBoolConverter")));
                cardType.SetBinding(Label.TextProperty, new Binding("CardTypeFormatted"));


                var bankType = new Label()
                {
                    AutomationId = "BankType",
                    FontAttributes = (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString("Bold"),
                    FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("13"),
                    TextColor = new Color(0.2666666805744171, 0.2666666805744171, 0.2666666805744171, 1),
                    VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Center")
                };
                AutomationProperties.SetIsInAccessibleTree(bankType, true);
                AutomationProperties.SetName(bankType, "BankType");
                bankType.SetBinding(Label.IsVisibleProperty, new Binding("BankAccountType", converter: GetConverter("stringNullOrEmptyBoolConverter")));
                // The span inherits the label's binding context, so it reads BankAccountType from
                // the item.
                var bankAccountTypeSpan = new Span();
                bankAccountTypeSpan.SetBinding(Span.TextProperty, new Binding("BankAccountType"));
                // The bound span is followed by a fixed suffix; a BankAccountType of "Checking"
                // renders as "Checking Account".
                bankType.FormattedText = new FormattedString()
                {
                    Spans =
                    {
                        bankAccountTypeSpan,
                        new Span()
                        {
                            Text = " Account"
                        }
                    }
                };

                var accountHolder = new Label()
                {
                    AutomationId = "AccountHolder",
                    FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("13"),
                    TextColor = new Color(0.2666666805744171, 0.2666666805744171, 0.2666666805744171, 1),
                    VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Center")
                };
                AutomationProperties.SetIsInAccessibleTree(accountHolder, true);
                AutomationProperties.SetName(accountHolder, "AccountHolder");
                // Visibility and text both read AccountHolder, with the converter deciding
                // visibility.
                accountHolder.SetBinding(Label.IsVisibleProperty, new Binding("AccountHolder", converter: GetConverter("stringNullOrEmptyBoolConverter")));
                accountHolder.SetBinding(Label.TextProperty, new Binding("AccountHolder"));

                var expDate = new Label()
                {
                    AutomationId = "ExpDate",
                    FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("13"),
                    TextColor = new Color(0.2666666805744171, 0.2666666805744171, 0.2666666805744171, 1),
                    VerticalOptions = LayoutOptions.Center
                };
                AutomationProperties.SetIsInAccessibleTree(expDate, true);
                AutomationProperties.SetName(expDate, "ExpDate");
                // Unlike the labels above, this one has no visibility binding, so it is always
                // shown, even when its text is empty.
                expDate.SetBinding(Label.TextProperty, new Binding("FormattedActnumExpDate"));

                bankInformation.Children.Add(cardType);
                bankInformation.Children.Add(bankType);
                bankInformation.Children.Add(accountHolder);
                bankInformation.Children.Add(expDate);

                // EndAndExpand pushes the button to the right end of the horizontal line, after
                // the label column.
                var actionButton = new Button()
                {
                    AutomationId = "EditPaymentButton",
                    Margin = new Thickness(0),
                    Padding = new Thickness(10),
                    FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("13"),
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Text = "Edit",
                    TextColor = new Color(0.2666666805744171, 0.2666666805744171, 0.2666666805744171, 1),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    BackgroundColor = Color.Transparent
                };
                AutomationProperties.SetIsInAccessibleTree(actionButton, true);
                AutomationProperties.SetName(actionButton, "EditPaymentButton");
                // The path starts at BindingContext with the page as source, so it reaches
                // EditPaymentCommand on the page's view model rather than on the item.
                actionButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.EditPaymentCommand", source: this));
                // The current payment item is sent as the parameter, the same object the row tap
                // passes.
                actionButton.SetBinding(Button.CommandParameterProperty, new Binding("."));

                display.Children.Add(bankInformation);
                display.Children.Add(actionButton);

                item.Children.Add(display);
                // A full-width line one unit high, added after the content so it separates this
                // row from the next.
                item.Children.Add(new BoxView()
                {
                    BackgroundColor = new Color(0.95686274766922, 0.95686274766922, 0.95686274766922, 1),
                    HeightRequest = 1,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                });
                return item;
            });
            return dataTemplate;
        }

        /// <summary>
        /// Returns null when the key is found in neither dictionary, or when the stored value is
        /// not an IValueConverter.
        /// </summary>
        private IValueConverter GetConverter(string key)
        {
            // Page resources are checked first, so a page entry shadows an application entry with
            // the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value as IValueConverter;
            // Application.Current and its Resources are checked for null before use, so lookup
            // simply falls through when either is absent.
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as IValueConverter;
            return null;
        }
        #endregion
    }
}
