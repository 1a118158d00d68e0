/*
 * Builds the order confirmation screen in code: a list bound to OrderConfirmationRows, with a
 * header of bound status, delivery and payment fields, command buttons, and a footer note.
 */
using SharedForms.Converters;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration;

namespace SharedForms.Views
{
	public partial class OrderCompletionPage : ContentPage
	{
        /// <summary>
        /// Assigned only in InitializeComponent, so they stay null until it runs.
        /// </summary>
        Button ModifyOrderButton, EditDeliveryInfoButton, EditCartDetailsButton;

        private void InitializeComponent()
        {
            Color lightGray = Color.FromHex("#F4F4F3");
            Color accentGreen = Color.FromHex("#65AB6D");
            Color accentOrange = Color.FromHex("#F68139");
            Color darkGray = Color.FromHex("#444444");

            var stringNullOrEmptyBoolConverter = new StringNullOrEmptyBoolConverter();
            var resources = new ResourceDictionary();
            Resources = resources;
            resources.Add("stringNullOrEmptyBoolConverter", stringNullOrEmptyBoolConverter);
            Resources = resources;

            var listView = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                Margin = new Thickness(0),
                BackgroundColor = Color.White,
                HasUnevenRows = true,
                IsGroupingEnabled = false,
                SelectionMode = ListViewSelectionMode.None,
                SeparatorVisibility = SeparatorVisibility.None,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            listView.SetBinding(ListView.ItemsSourceProperty, "OrderConfirmationRows");

            var header = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                Spacing = 8
            };

            var statusSection = new StackLayout
            {
                Padding = new Thickness(25),
                BackgroundColor = lightGray
            };

            var checkIcon = new Image
            {
                AutomationId = "IconCheckLargeGreen",
                HeightRequest = 50,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = "IconCheckLargeGreen"
            };
            AutomationProperties.SetIsInAccessibleTree(checkIcon, true);
            AutomationProperties.SetName(checkIcon, "IconCheckLargeGreen");
            statusSection.Children.Add(checkIcon);

            var statusLabel = new Label
            {
                FontSize = 32,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black
            };
            statusLabel.SetBinding(Label.TextProperty, "OrderConfirmationStatus");
            statusSection.Children.Add(statusLabel);
            header.Children.Add(statusSection);

            var modifySection = new StackLayout
            {
                Padding = new Thickness(25),
                BackgroundColor = lightGray,
                Spacing = 15
            };

            var modifyBeforeLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "Modify Order Before:",
                TextColor = Color.Black
            };
            modifySection.Children.Add(modifyBeforeLabel);

            var cutoffLabel = new Label
            {
                AutomationId = "ModifyOrderCutoff",
                FontSize = 16,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black
            };
            AutomationProperties.SetIsInAccessibleTree(cutoffLabel, true);
            AutomationProperties.SetName(cutoffLabel, "ModifyOrderCutoff");
            cutoffLabel.SetBinding(Label.TextProperty, "ModifyOrderCutoff");
            modifySection.Children.Add(cutoffLabel);

            ModifyOrderButton = new Button
            {
                StyleId = "ModifyOrderButton",
                Margin = new Thickness(20, 10, 20, 0),
                BackgroundColor = accentOrange,
                CornerRadius = 3,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Modify Order",
                TextColor = Color.White
            };
            ModifyOrderButton.SetBinding(Button.CommandProperty, "ModifyOrderCommand");
            modifySection.Children.Add(ModifyOrderButton);

            var trackDeliveryButton = new Button
            {
                Margin = new Thickness(20, 0, 20, 10),
                BackgroundColor = Color.White,
                BorderColor = accentGreen,
                BorderWidth = 1,
                CornerRadius = 3,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Track Delivery",
                TextColor = accentGreen
            };
            trackDeliveryButton.SetBinding(Button.CommandProperty, "TrackDeliveryCommand");
            modifySection.Children.Add(trackDeliveryButton);

            var totalLabel = new Label
            {
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black
            };
            var totalText = new FormattedString();
            var totalCaptionSpan = new Span
            {
                FontSize = 16,
                Text = "Est. Order Total* "
            };
            totalText.Spans.Add(totalCaptionSpan);
            var totalValueSpan = new Span
            {
                AutomationId = "EstTotal",
                FontAttributes = FontAttributes.Bold,
                FontSize = 18
            };
            AutomationProperties.SetIsInAccessibleTree(totalValueSpan, true);
            AutomationProperties.SetName(totalValueSpan, "EstTotal");
            totalValueSpan.SetBinding(Span.TextProperty, "OrderDetails.EstTotalLabel");
            totalText.Spans.Add(totalValueSpan);
            totalLabel.FormattedText = totalText;
            modifySection.Children.Add(totalLabel);
            header.Children.Add(modifySection);

            var detailsSection = new StackLayout
            {
                Padding = new Thickness(15),
                BackgroundColor = Color.White,
                Spacing = 20
            };

            var deliveryGrid = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0)
            };
            deliveryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            deliveryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

            var deliveryTitle = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 18,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Delivery Info",
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(deliveryTitle, 0);
            deliveryGrid.Children.Add(deliveryTitle);

            EditDeliveryInfoButton = new Button
            {
                StyleId = "EditDeliveryInfoButton",
                AutomationId = "EditDeliveryInfoButton",
                BackgroundColor = accentGreen,
                CornerRadius = 3,
                FontAttributes = FontAttributes.Bold,
                HeightRequest = 35,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Edit",
                TextColor = Color.White
            };
            Grid.SetColumn(EditDeliveryInfoButton, 1);
            AutomationProperties.SetIsInAccessibleTree(EditDeliveryInfoButton, true);
            AutomationProperties.SetName(EditDeliveryInfoButton, "EditDeliveryInfoButton");
            EditDeliveryInfoButton.SetBinding(Button.CommandProperty, "EditDeliveryInfoCommand");
            deliveryGrid.Children.Add(EditDeliveryInfoButton);
            detailsSection.Children.Add(deliveryGrid);

            var deliveryInfo = new StackLayout();

            deliveryInfo.Children.Add(new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 12,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "DELIVERY WINDOW",
                TextColor = Color.Black
            });

            var deliveryWindowLabel = new Label
            {
                FontSize = 14,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black
            };
            deliveryWindowLabel.SetBinding(Label.TextProperty, "OrderDetails.DeliveryWindowFormatted");
            deliveryInfo.Children.Add(deliveryWindowLabel);

            var addToCalendarLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 10),
                FontSize = 14,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Add to Calendar",
                TextColor = accentGreen,
                TextDecorations = TextDecorations.Underline
            };
            var addToCalendarTap = new TapGestureRecognizer();
            addToCalendarTap.SetBinding(TapGestureRecognizer.CommandProperty, "AddToCalenderCommand");
            addToCalendarLabel.GestureRecognizers.Add(addToCalendarTap);
            deliveryInfo.Children.Add(addToCalendarLabel);

            deliveryInfo.Children.Add(new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 12,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "ADDRESS",
                TextColor = Color.Black
            });

            var addressLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 10),
                FontSize = 14,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black
            };
            addressLabel.SetBinding(Label.TextProperty, "DeliveryAddress");
            deliveryInfo.Children.Add(addressLabel);

            deliveryInfo.Children.Add(new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 12,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "SPECIAL INSTRUCTIONS",
                TextColor = Color.Black
            });

            var instructionsLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 10),
                FontSize = 14,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.Black
            };
            instructionsLabel.SetBinding(Label.TextProperty, "OrderDetails.DeliveryAddress.Instructions");
            deliveryInfo.Children.Add(instructionsLabel);

            deliveryInfo.Children.Add(new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 12,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "PAYMENT METHOD",
                TextColor = Color.Black
            });

            var paymentStack = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                Orientation = StackOrientation.Vertical,
                Spacing = 0
            };

            var paymentNameRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };

            var paymentNameLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 13,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            paymentNameLabel.SetBinding(Label.TextProperty, "PaymentMethodName");
            paymentNameRow.Children.Add(paymentNameLabel);

            var paymentImage = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 20,
                VerticalOptions = LayoutOptions.Center
            };
            paymentImage.SetBinding(Image.SourceProperty, "PaymentMethodImage");
            paymentNameRow.Children.Add(paymentImage);

            var venmoLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 13,
                Text = "Venmo",
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            venmoLabel.SetBinding(VisualElement.IsVisibleProperty, "ShouldShowVenmoText");
            paymentNameRow.Children.Add(venmoLabel);
            paymentStack.Children.Add(paymentNameRow);

            var paymentDetailsLabel = new Label
            {
                FontSize = 13
            };
            paymentDetailsLabel.SetBinding(Label.TextProperty, "PaymentMethodDetails");
            paymentStack.Children.Add(paymentDetailsLabel);
            deliveryInfo.Children.Add(paymentStack);
            detailsSection.Children.Add(deliveryInfo);

            var cartGrid = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0)
            };
            cartGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            cartGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

            var cartTitle = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 18,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Cart Details",
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(cartTitle, 0);
            cartGrid.Children.Add(cartTitle);

            EditCartDetailsButton = new Button
            {
                StyleId = "EditCartDetailsButton",
                AutomationId = "EditCartDetailsButton",
                BackgroundColor = accentGreen,
                CornerRadius = 3,
                FontAttributes = FontAttributes.Bold,
                HeightRequest = 35,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Edit",
                TextColor = Color.White
            };
            Grid.SetColumn(EditCartDetailsButton, 1);
            AutomationProperties.SetIsInAccessibleTree(EditCartDetailsButton, true);
            AutomationProperties.SetName(EditCartDetailsButton, "EditCartDetailsButton");
            EditCartDetailsButton.SetBinding(Button.CommandProperty, "EditCartDetailsCommand");
            cartGrid.Children.Add(EditCartDetailsButton);
            detailsSection.Children.Add(cartGrid);
            header.Children.Add(detailsSection);

            listView.Header = header;

            listView.ItemTemplate = CreateLineItemTemplate();

            var footer = new StackLayout
            {
                Padding = new Thickness(20),
                BackgroundColor = lightGray,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            footer.Children.Add(new Label
            {
                Margin = new Thickness(0, 0, 0, 20),
                FontSize = 12,
                HorizontalOptions = LayoutOptions.Center,
                Text = "*An estimated order total is provided above. When your order is ready we'll weigh and assemble your goods and e-mail you the final total.",
                TextColor = darkGray
            });

            footer.Children.Add(new Label
            {
                Margin = new Thickness(0, 10, 0, 0),
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Start,
                Text = "Have questions about your order?",
                TextColor = darkGray
            });

            var contactUsLabel = new Label
            {
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Start,
                Text = "Contact Us",
                TextColor = Color.Green,
                TextDecorations = TextDecorations.Underline
            };
            var contactUsTap = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1
            };
            contactUsTap.SetBinding(TapGestureRecognizer.CommandProperty, "ContactUsCommand");
            contactUsLabel.GestureRecognizers.Add(contactUsTap);
            footer.Children.Add(contactUsLabel);

            listView.Footer = footer;

            Content = listView;
        }
	}
}
