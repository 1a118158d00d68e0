/*
 * Builds the delivery-pass checkout screen in code: a table of header, payment, promo code and
 * cart summary cells sits above a row with the purchase and cancel buttons. Nearly every element
 * binds by property name to a view model. That view model becomes the BindingContext only when the
 * page first appears, so the bindings resolve at that point. Tapping the payment cell, its Edit
 * button or the promo label pushes a page that is given the same view model.
 */
using System;

using Xamarin.Forms;
using SharedForms.Controls;
using Talvador.BrightTag;
using DeviceUtils = Xamarin.Essentials.DeviceInfo;
using EvdeRio.IOS.Forms;
using Pages;
using BELLERIA.Data.Utility;
using BELLERIA.Data;

namespace SharedForms.Views
{
    public partial class DPCheckoutPage : ContentPage
    {
        /// <summary>
        /// Stays null until OnAppearing runs, and the tap handlers below read it without a null
        /// check.
        /// </summary>
        private DeliveryPassCheckoutViewModel _viewModel;

        private Grid CheckoutView;
        private TableView CheckoutTableView;
        private ViewCell HeaderViewCell;
        private ViewCell PaymentCell;
        private Image PaymentImage;
        private Label VenmoTextPayment;
        private Image LinkPayPalButton;
        private Image PayPalLinkedImage;
        private Image LinkVenmoButton;
        private Image VenmoLinkedImage;
        private StackLayout paymentHorizontalStack;
        private StackLayout paymentVerticalStack;
        private Label PromoCodeLabel;
        private StackLayout PromoCodeEntryLayout;
        private Frame promoCodeEntryLayout;
        private BorderlessEntry promoCodeEntry;
        private Button ApplyButton;
        private Button PurchasePlanButton;

        public DPCheckoutPage()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            var green = Color.FromHex("#408245");
            var divider = Color.FromHex("#D4D4D4");
            var darkText = Color.FromHex("#333333");
            var greyText = Color.FromHex("#706F6F");

            var footerLabel = new Style(typeof(Label));
            footerLabel.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 15d });
            footerLabel.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#8D8F96") });

            var footerPrice = new Style(typeof(Label));
            footerPrice.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 12d });
            footerPrice.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#8D8F96") });

            var stringNullOrEmptyBoolConverter = new SharedForms.Converters.StringNullOrEmptyBoolConverter();
            var deliveryPassConverter = new SharedForms.Converters.DeliveryPassConverter();
            var inverseBooleanConverter = new EvdeRio.IOS.Forms.InverseBooleanConverter();
            var decimalToBoolConverter = new SharedForms.Converters.DecimalToBoolConverter();

            Resources = new ResourceDictionary
            {
                { "footerLabel", footerLabel },
                { "footerPrice", footerPrice },
                { "StringNullOrEmptyBoolConverter", stringNullOrEmptyBoolConverter },
                { "DeliveryPassConverter", deliveryPassConverter },
                { "InverseBooleanConverter", inverseBooleanConverter },
                { "decimalToBoolConverter", decimalToBoolConverter }
            };

            // Header with the plan name
            var productNameLabel = new Label
            {
                FontSize = 38,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.WordWrap,
                MaxLines = 3,
                TextColor = Color.White
            };
            productNameLabel.SetBinding(Label.TextProperty, "DPProductName");

            HeaderViewCell = new ViewCell
            {
                View = new StackLayout
                {
                    Padding = new Thickness(20),
                    BackgroundColor = green,
                    Children =
                    {
                        productNameLabel,
                        new Image
                        {
                            HeightRequest = 25,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            Source = "fruit2",
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            WidthRequest = 25
                        }
                    }
                }
            };

            // Payment method
            var selectPaymentLabel = new Label
            {
                Padding = new Thickness(0, 5),
                FontAttributes = FontAttributes.Bold,
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "+ Select a Payment Method",
                TextColor = green,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            selectPaymentLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPaymentHasValue", converter: inverseBooleanConverter));

            var paymentTitleLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 13,
                Text = "Payment Method",
                TextColor = darkText,
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            AutomationProperties.SetIsInAccessibleTree(paymentTitleLabel, true);
            paymentTitleLabel.SetBinding(AutomationProperties.NameProperty, "PaymentMethod");

            PaymentImage = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            AutomationProperties.SetIsInAccessibleTree(PaymentImage, true);
            PaymentImage.SetBinding(AutomationProperties.NameProperty, "PaymentMethod");
            PaymentImage.SetBinding(VisualElement.IsVisibleProperty, "ShowPaymentThumbnail");
            PaymentImage.SetBinding(Image.SourceProperty, "PaymentThumbnail");

            VenmoTextPayment = new Label
            {
                AutomationId = "VenmoTextPayment",
                FontAttributes = FontAttributes.Bold,
                FontSize = 13,
                Text = "Venmo",
                TextColor = greyText,
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            AutomationProperties.SetIsInAccessibleTree(VenmoTextPayment, true);
            AutomationProperties.SetName(VenmoTextPayment, "Venmo");

            var selectedPaymentLabel = new Label
            {
                AutomationId = "SelectedPayment",
                FontSize = 13,
                TextColor = greyText,
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            AutomationProperties.SetIsInAccessibleTree(selectedPaymentLabel, true);
            selectedPaymentLabel.SetBinding(AutomationProperties.NameProperty, "PaymentMethod");
            selectedPaymentLabel.SetBinding(Label.TextProperty, "PaymentMethod");

            var selectedPaymentStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { PaymentImage, VenmoTextPayment, selectedPaymentLabel }
            };
            selectedPaymentStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("PaymentMethod", converter: stringNullOrEmptyBoolConverter));

            var paymentInfoStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { paymentTitleLabel, selectedPaymentStack }
            };

            var editPaymentButton = new Button
            {
                Padding = Device.RuntimePlatform == Device.iOS ? new Thickness(12) : new Thickness(0),
                AutomationId = "ChangePayment",
                BackgroundColor = Color.Transparent,
                BorderColor = Color.Green,
                BorderWidth = 1,
                FontAttributes = FontAttributes.Bold,
                FontSize = 13,
                HeightRequest = 28,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Text = "Edit",
                TextColor = Color.FromHex("#6DA871"),
                VerticalOptions = LayoutOptions.Center
            };
            AutomationProperties.SetIsInAccessibleTree(editPaymentButton, true);
            AutomationProperties.SetName(editPaymentButton, "ChangePayment");
            editPaymentButton.Clicked += PaymentMethod_Tapped;
            editPaymentButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("PaymentMethod", converter: stringNullOrEmptyBoolConverter));

            var paymentSelectedStack = new StackLayout
            {
                Padding = new Thickness(20, 15, 10, 5),
                MinimumHeightRequest = 60,
                Orientation = StackOrientation.Horizontal,
                Children = { paymentInfoStack, editPaymentButton }
            };
            paymentSelectedStack.SetBinding(VisualElement.IsVisibleProperty, "IsPaymentHasValue");

            var orStack = new StackLayout
            {
                Padding = new Thickness(20, 0),
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Start,
                Children =
                {
                    new BoxView
                    {
                        BackgroundColor = divider,
                        HeightRequest = 1,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand
                    },
                    new Label
                    {
                        FontSize = 12,
                        Text = "OR",
                        TextColor = divider
                    },
                    new BoxView
                    {
                        BackgroundColor = divider,
                        HeightRequest = 1,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand
                    }
                }
            };

            // PayPal
            LinkPayPalButton = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 40,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = "PayPalYellow",
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = 100
            };
            AutomationProperties.SetIsInAccessibleTree(LinkPayPalButton, true);
            AutomationProperties.SetName(LinkPayPalButton, "Buy with PayPal");
            LinkPayPalButton.SetBinding(VisualElement.IsVisibleProperty, "IsPayPalAddedInverse");
            var linkPayPalTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            linkPayPalTap.SetBinding(TapGestureRecognizer.CommandProperty, "LinkPayPalCommand");
            LinkPayPalButton.GestureRecognizers.Add(linkPayPalTap);

            PayPalLinkedImage = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 10,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = "PayPalLinked",
                VerticalOptions = LayoutOptions.Start
            };
            AutomationProperties.SetIsInAccessibleTree(PayPalLinkedImage, true);
            AutomationProperties.SetName(PayPalLinkedImage, "Buy with PayPal");
            PayPalLinkedImage.SetBinding(VisualElement.IsVisibleProperty, "IsPayPalAddedInverse");

            var payPalStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 3,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children = { LinkPayPalButton, PayPalLinkedImage }
            };
            var venmoDisabledTrigger = new DataTrigger(typeof(StackLayout))
            {
                Binding = new Binding("IsVenmoEnabled"),
                Value = false
            };
            venmoDisabledTrigger.Setters.Add(new Setter { Property = Grid.ColumnSpanProperty, Value = 2 });
            payPalStack.Triggers.Add(venmoDisabledTrigger);

            // Venmo
            LinkVenmoButton = new Image
            {
                Margin = new Thickness(0, 5, 0, 0),
                Aspect = Aspect.AspectFill,
                HeightRequest = 35,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = "Venmo",
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = 100
            };
            AutomationProperties.SetIsInAccessibleTree(LinkVenmoButton, true);
            AutomationProperties.SetName(LinkVenmoButton, "Buy with Venmo");
            LinkVenmoButton.SetBinding(VisualElement.IsVisibleProperty, "IsVenmoAddedInverse");
            var linkVenmoTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            linkVenmoTap.SetBinding(TapGestureRecognizer.CommandProperty, "LinkVenmoCommand");
            LinkVenmoButton.GestureRecognizers.Add(linkVenmoTap);

            VenmoLinkedImage = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 10,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = "PayPalLinked",
                VerticalOptions = LayoutOptions.Start
            };
            AutomationProperties.SetIsInAccessibleTree(VenmoLinkedImage, true);
            AutomationProperties.SetName(VenmoLinkedImage, "Buy with Venmo");
            VenmoLinkedImage.SetBinding(VisualElement.IsVisibleProperty, "IsVenmoAddedInverse");

            var venmoStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 3,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children = { LinkVenmoButton, VenmoLinkedImage }
            };
            venmoStack.SetBinding(VisualElement.IsVisibleProperty, "IsVenmoEnabled");

            paymentHorizontalStack = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0, 2, 0, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                IsVisible = false,
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            paymentVerticalStack = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0, 2, 0, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                IsVisible = false,
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            var paymentOptionsStack = new StackLayout
            {
                Padding = new Thickness(20, 0, 20, 10),
                Children =
                {
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        InputTransparent = false,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 20,
                        VerticalOptions = LayoutOptions.StartAndExpand,
                        Children = { payPalStack, venmoStack, paymentHorizontalStack }
                    },
                    paymentVerticalStack
                }
            };

            PaymentCell = new ViewCell
            {
                Height = 160,
                View = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Children = { selectPaymentLabel, paymentSelectedStack, orStack, paymentOptionsStack }
                }
            };
            PaymentCell.Tapped += PaymentMethod_Tapped;

            // Promo code
            PromoCodeLabel = new Label
            {
                Margin = new Thickness(0, 5),
                FontAttributes = FontAttributes.Bold,
                FontSize = 14,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "+ Add Promo Code",
                TextColor = green,
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            PromoCodeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPromoCodeVisible", converter: inverseBooleanConverter));
            var addPromoCodeTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            addPromoCodeTap.Tapped += AddPromoCodeClicked;
            PromoCodeLabel.GestureRecognizers.Add(addPromoCodeTap);

            var promoCodeErrorLabel = new Label { FontSize = 14 };
            promoCodeErrorLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("PromoCodeResponse", converter: deliveryPassConverter, converterParameter: "PromoCodeErrorVisibility"));
            promoCodeErrorLabel.SetBinding(Label.TextProperty, new Binding("PromoCodeResponse", converter: deliveryPassConverter, converterParameter: "PromoCodeError"));
            promoCodeErrorLabel.SetBinding(Label.TextColorProperty, new Binding("PromoCodeResponse", converter: deliveryPassConverter, converterParameter: "PromoCodeErrorColor"));

            var promoCodeTitleStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    new Label
                    {
                        FontAttributes = FontAttributes.Bold,
                        FontSize = 13,
                        Text = "Promo Code",
                        TextColor = darkText,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        VerticalTextAlignment = TextAlignment.Center
                    },
                    promoCodeErrorLabel
                }
            };

            promoCodeEntry = new BorderlessEntry
            {
                AutomationId = "PromoIp",
                FontAttributes = FontAttributes.Bold,
                FontSize = 13,
                HorizontalOptions = LayoutOptions.Center,
                Placeholder = "ENTER YOUR CODE HERE",
                PlaceholderColor = Color.FromHex("#666666"),
                ReturnType = ReturnType.Next,
                TextColor = Color.Green,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            AutomationProperties.SetIsInAccessibleTree(promoCodeEntry, true);
            promoCodeEntry.SetBinding(AutomationProperties.NameProperty, new Binding("PromoCode", stringFormat: "Promo Code: {0}"));
            promoCodeEntry.SetBinding(Entry.TextProperty, "PromoCode");

            promoCodeEntryLayout = new Frame
            {
                Padding = new Thickness(1),
                BackgroundColor = divider,
                BorderColor = divider,
                CornerRadius = 3,
                HasShadow = false,
                HeightRequest = 34,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Content = new StackLayout
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(5, 0),
                    BackgroundColor = Color.White,
                    HorizontalOptions = LayoutOptions.Fill,
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.Fill,
                    Children = { promoCodeEntry }
                }
            };
            Grid.SetRow(promoCodeEntryLayout, 0);
            Grid.SetColumn(promoCodeEntryLayout, 0);

            ApplyButton = new Button
            {
                AutomationId = "ApplyButton",
                BackgroundColor = green,
                HeightRequest = 34,
                Text = "Apply",
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 70
            };
            AutomationProperties.SetIsInAccessibleTree(ApplyButton, true);
            AutomationProperties.SetName(ApplyButton, "ApplyButton");
            ApplyButton.SetBinding(Button.CommandProperty, "ButtonApplyPromoCode");

            PromoCodeEntryLayout = new StackLayout
            {
                Padding = new Thickness(20, 10, 10, 10),
                Orientation = StackOrientation.Horizontal,
                Children = { promoCodeTitleStack, promoCodeEntryLayout, ApplyButton }
            };
            PromoCodeEntryLayout.SetBinding(VisualElement.IsVisibleProperty, "IsPromoCodeVisible");

            var promoCodeCell = new ViewCell
            {
                Height = 80,
                View = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Children = { PromoCodeLabel, PromoCodeEntryLayout }
                }
            };

            var cartSummaryCell = new ViewCell { View = new DeliveryPassCartSummaryControl() };

            CheckoutTableView = new TableView
            {
                Margin = new Thickness(0),
                BackgroundColor = Color.White,
                HasUnevenRows = true,
                Intent = TableIntent.Menu,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Root = new TableRoot
                {
                    new TableSection
                    {
                        HeaderViewCell,
                        PaymentCell,
                        promoCodeCell,
                        cartSummaryCell
                    }
                }
            };

            var contentStack = new StackLayout
            {
                Padding = new OnIdiom<Thickness> { Phone = new Thickness(0), Tablet = new Thickness(5) },
                BackgroundColor = new OnIdiom<Color> { Phone = Color.White, Tablet = Color.FromHex("#f0f0f0") },
                Children = { CheckoutTableView }
            };

            // Bottom buttons
            PurchasePlanButton = new Button
            {
                Padding = new Thickness(10, 0),
                BackgroundColor = Color.FromHex("#E77630"),
                FontAttributes = FontAttributes.Bold,
                FontSize = 16,
                HeightRequest = 46,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Purchase Plan",
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center
            };
            PurchasePlanButton.SetBinding(Button.CommandProperty, "PurchasePlanCommand");

            var cancelButton = new Button
            {
                Padding = new Thickness(10, 0),
                BackgroundColor = Color.White,
                FontSize = 14,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "Cancel",
                TextColor = Color.Green
            };
            cancelButton.SetBinding(Button.CommandProperty, "CloseCommand");
            cancelButton.SetBinding(VisualElement.IsVisibleProperty, "IsCancelButtonVisible");

            var buttonStack = new StackLayout
            {
                Padding = new Thickness(7, 10),
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { PurchasePlanButton, cancelButton }
            };

            CheckoutView = new Grid
            {
                BackgroundColor = Color.White,
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            Grid.SetRow(contentStack, 0);
            CheckoutView.Children.Add(contentStack);
            Grid.SetRow(buttonStack, 1);
            CheckoutView.Children.Add(buttonStack);

            Content = CheckoutView;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The view model is created and bound the first time the page appears and kept on
            // every return to this page.
            if (_viewModel == null)
                BindingContext = _viewModel = new DeliveryPassCheckoutViewModel();
        }

        /// <summary>
        /// The payment cell's Tapped event and the Edit button's Clicked event both arrive here,
        /// and the sender type tells them apart.
        /// </summary>
        async void PaymentMethod_Tapped(Object sender, EventArgs args)
        {            
            var paymentMethods = _viewModel.PaymentMethod;

            // The choice page is pushed when no payment method is set or when Edit is tapped;
            // otherwise the tap does nothing.
            if (paymentMethods == null || sender is Button)
            {
                var paymentChoicePage = new DeliveryPassPaymentChoicePage(_viewModel);

                await Navigation.PushAsync(paymentChoicePage);
            }
        }

        /// <summary>
        /// The promo page receives this page's view model.
        /// </summary>
        async void AddPromoCodeClicked(Object sender, EventArgs args)
        {
            var addPromoCodeActivity = new AddPromoCodePage(_viewModel);

            await Navigation.PushAsync(addPromoCodeActivity);
        }
    }
}
