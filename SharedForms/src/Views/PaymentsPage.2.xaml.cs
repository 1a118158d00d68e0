/*
 * Builds the payments page's whole visual tree in code: a title bar, a grouped list of payment
 * sections bound to PaymentSections, and a list footer that offers PayPal and Venmo. Each wallet
 * appears either as a selectable linked-account row or as a button to set one up. Most bindings
 * resolve against the page's BindingContext, but the tap, radio and wallet-button bindings name
 * the page itself as their source. The constructor runs InitializeComponent, which calls the
 * Create helpers in the order their views appear and stores the PayPal and Venmo rows in fields as
 * it goes. While IsBusy is true, a dimmed overlay with a spinner covers the list.
 */
using SharedForms.ViewModels;
using System.Linq;
using EvdeRio.IOS.Forms;
using SharedForms.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using Xamarin.Forms.Xaml;
using Rectangle = Xamarin.Forms.Rectangle;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentsPage : ContentPage
    {
        private static readonly Color TextGray = Color.FromHex("#444444");
        private static readonly Color SelectedGreen = Color.FromHex("#408245");

        private PaymentsPage PaymentsPageXaml;
        /// <summary>
        /// Assigned when CreatePayPalSelectLayout runs, and VenmoSelectStackLayout likewise by its
        /// own builder, so both stay null until the page has been built.
        /// </summary>
        private StackLayout PayPalSelectStackLayout;
        private StackLayout VenmoSelectStackLayout;
        private ActivityIndicator edit_address_progress;

        /// <summary>
        /// All content is built here, so the page is complete once the constructor returns.
        /// </summary>
        public PaymentsPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the tree from the inside out and assigns Content last. One
        /// InverseBooleanConverter instance is registered under a resource key and also passed to
        /// the helpers, so every inverse binding shares it. The list and the overlay both use
        /// proportional bounds (0, 0, 1, 1) with all flags, so each fills the root. The overlay is
        /// added after the list, which draws it on top, and because it is not input-transparent it
        /// also blocks taps while shown. The Venmo row and its setup button sit in one stack, so
        /// IsVenmoEnabled hides both together.
        /// </summary>
        private void InitializeComponent()
        {
            PaymentsPageXaml = this;
            StyleId = "PaymentsPageXaml";

            var inverseBooleanConverter = new InverseBooleanConverter();
            Resources = new ResourceDictionary
            {
                { "isCurrentPaymentBoolConverter", new IsCurrentPaymentBoolConverter() },
                { "stringNullOrEmptyBoolConverter", new StringNullOrEmptyBoolConverter() },
                { "inverseBooleanConverter", inverseBooleanConverter }
            };

            NavigationPage.SetTitleView(this, CreateTitleView(inverseBooleanConverter));

            var footer = new StackLayout
            {
                Padding = new Thickness(0, 0, 0, 40),
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            footer.Children.Add(new Label
            {
                Margin = new Thickness(0),
                Padding = new Thickness(10),
                BackgroundColor = Color.FromHex("#F6F3ED"),
                FontAttributes = FontAttributes.Bold,
                FontSize = 15,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Buy With",
                TextColor = TextGray
            });

            footer.Children.Add(CreatePayPalSelectLayout());
            footer.Children.Add(CreateWalletButton("PayPalAccount", "SetUpPayPalPaymentCommand", "IsPayPalAdded", "PayPalYellow", Aspect.AspectFit, 50, inverseBooleanConverter));

            var venmoSection = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                Spacing = 0
            };
            venmoSection.SetBinding(IsVisibleProperty, "IsVenmoEnabled");
            venmoSection.Children.Add(CreateVenmoSelectLayout());
            venmoSection.Children.Add(CreateWalletButton("VenmoAccount", "SetUpVenmoPaymentCommand", "IsVenmoAdded", "Venmo", Aspect.AspectFill, 30, inverseBooleanConverter));
            footer.Children.Add(venmoSection);

            var paymentsList = new CollectionView
            {
                Margin = new Thickness(0),
                BackgroundColor = Color.White,
                IsGrouped = true,
                ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems,
                SelectionMode = SelectionMode.None,
                GroupHeaderTemplate = new DataTemplate(CreateSectionHeader),
                ItemTemplate = new DataTemplate(CreatePaymentItem),
                GroupFooterTemplate = new DataTemplate(CreateSectionFooter),
                Footer = footer
            };
            AbsoluteLayout.SetLayoutBounds(paymentsList, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(paymentsList, AbsoluteLayoutFlags.All);
            paymentsList.SetBinding(ItemsView.ItemsSourceProperty, "PaymentSections");

            var busyOverlay = new StackLayout
            {
                BackgroundColor = Color.Black,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                InputTransparent = false,
                Opacity = 0.5,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            AbsoluteLayout.SetLayoutBounds(busyOverlay, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(busyOverlay, AbsoluteLayoutFlags.All);
            busyOverlay.SetBinding(IsVisibleProperty, "IsBusy");

            edit_address_progress = new ActivityIndicator
            {
                StyleId = "edit_address_progress",
                HeightRequest = 40,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 40,
                Color = SelectedGreen
            };
            edit_address_progress.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            edit_address_progress.SetBinding(IsVisibleProperty, "IsBusy");
            busyOverlay.Children.Add(edit_address_progress);

            var root = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            root.Children.Add(paymentsList);
            root.Children.Add(busyOverlay);

            Content = root;
        }

        private View CreateTitleView(IValueConverter inverseBooleanConverter)
        {
            var titleGrid = new Grid();
            // Star weights 0.2, 1 and 0.2 split the width by their share of 1.4: the title column
            // gets about 71% and each side column about 14%, and the equal sides keep the title
            // centred.
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) });
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) });

            var closeButton = new ImageButton
            {
                BackgroundColor = Color.Transparent,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.Start,
                Source = "IconCloseGreen",
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 20
            };
            Grid.SetColumn(closeButton, 0);
            closeButton.SetBinding(ImageButton.CommandProperty, "HideClickCommand");
            // IsModal chooses the icon: true shows this close button, and false shows the back
            // button below through the inverse converter; both run the same HideClickCommand from
            // column 0.
            closeButton.SetBinding(IsVisibleProperty, "IsModal");
            titleGrid.Children.Add(closeButton);

            var backButton = new ImageButton
            {
                BackgroundColor = Color.Transparent,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.Start,
                Source = "IconBackGreen",
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 20
            };
            Grid.SetColumn(backButton, 0);
            backButton.SetBinding(ImageButton.CommandProperty, "HideClickCommand");
            backButton.SetBinding(IsVisibleProperty, new Binding("IsModal", converter: inverseBooleanConverter));
            titleGrid.Children.Add(backButton);

            var titleLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 20,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.Green,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(titleLabel, 1);
            titleLabel.SetBinding(Label.TextProperty, "Title");
            titleGrid.Children.Add(titleLabel);

            return titleGrid;
        }

        /// <summary>
        /// The row is visible only when IsPayPalAdded is true, while the matching setup button uses
        /// the inverse of the same value, so the user sees one or the other.
        /// </summary>
        private View CreatePayPalSelectLayout()
        {
            PayPalSelectStackLayout = new StackLayout
            {
                StyleId = "PayPalSelectStackLayout",
                Margin = new Thickness(0),
                Padding = new Thickness(25, 10, 25, 40),
                Orientation = StackOrientation.Horizontal,
                Spacing = 10
            };
            PayPalSelectStackLayout.SetBinding(IsVisibleProperty, "IsPayPalAdded");

            var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            // Setting source to this resolves the command on the page rather than on the view
            // model, unlike the unlink command, which uses the BindingContext.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SetPayPalSelectedCommand", source: this));
            PayPalSelectStackLayout.GestureRecognizers.Add(tap);

            PayPalSelectStackLayout.Children.Add(CreateRadioEllipse("IsCurrentPaymentPayPal"));

            var details = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            var logoRow = new StackLayout { Orientation = StackOrientation.Horizontal };
            logoRow.Children.Add(new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Source = PlatformImage("PayPalYellow"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            });
            details.Children.Add(logoRow);

            var emailLabel = new Label
            {
                FontSize = 13,
                TextColor = TextGray,
                VerticalOptions = LayoutOptions.Center
            };
            // The path reads EmailId through PayPalDetails; if PayPalDetails is null, the label
            // shows nothing.
            emailLabel.SetBinding(Label.TextProperty, "PayPalDetails.EmailId");
            details.Children.Add(emailLabel);

            PayPalSelectStackLayout.Children.Add(details);
            PayPalSelectStackLayout.Children.Add(CreateUnlinkButton("UnlinkPayPalCommand"));

            return PayPalSelectStackLayout;
        }

        /// <summary>
        /// Mirrors the PayPal row for Venmo, with IsVenmoAdded controlling visibility and a text
        /// label beside the logo.
        /// </summary>
        private View CreateVenmoSelectLayout()
        {
            VenmoSelectStackLayout = new StackLayout
            {
                StyleId = "VenmoSelectStackLayout",
                Margin = new Thickness(0),
                Padding = new Thickness(25, 10, 25, 40),
                Orientation = StackOrientation.Horizontal,
                Spacing = 10
            };
            VenmoSelectStackLayout.SetBinding(IsVisibleProperty, "IsVenmoAdded");

            var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SetVenmoSelectedCommand", source: this));
            VenmoSelectStackLayout.GestureRecognizers.Add(tap);

            VenmoSelectStackLayout.Children.Add(CreateRadioEllipse("IsCurrentPaymentVenmo"));

            var details = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            var logoRow = new StackLayout { Orientation = StackOrientation.Horizontal };
            logoRow.Children.Add(new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.Center,
                Source = PlatformImage("VenmoIcon"),
                VerticalOptions = LayoutOptions.Center
            });
            logoRow.Children.Add(new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 13,
                Text = "Venmo",
                TextColor = TextGray,
                VerticalTextAlignment = TextAlignment.Center
            });

            var nameLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 13,
                IsVisible = false,
                TextColor = TextGray,
                VerticalTextAlignment = TextAlignment.Center
            };
            nameLabel.SetBinding(Label.TextProperty, "VenmoDetails.Name");
            logoRow.Children.Add(nameLabel);
            details.Children.Add(logoRow);

            var emailLabel = new Label
            {
                FontSize = 13,
                TextColor = TextGray,
                VerticalOptions = LayoutOptions.Center
            };
            emailLabel.SetBinding(Label.TextProperty, "VenmoDetails.EmailId");
            details.Children.Add(emailLabel);

            VenmoSelectStackLayout.Children.Add(details);
            VenmoSelectStackLayout.Children.Add(CreateUnlinkButton("UnlinkVenmoCommand"));

            return VenmoSelectStackLayout;
        }

        /// <summary>
        /// Draws a 20-unit circle that acts as a radio button; selectedPath names a boolean on the
        /// page, not on the view model.
        /// </summary>
        private Ellipse CreateRadioEllipse(string selectedPath)
        {
            var ellipse = new Ellipse
            {
                HeightRequest = 20,
                Stroke = new SolidColorBrush(TextGray),
                StrokeThickness = 1,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 20
            };
            // Every radio follows the page's IsRadioButtonVisible, so the PayPal and Venmo radios
            // show or hide together.
            ellipse.SetBinding(IsVisibleProperty, new Binding("IsRadioButtonVisible", source: this));

            // While the bound value is true, the setters replace the grey outline with a solid
            // green fill. When it turns false, the trigger restores the stroke and the thickness
            // of 1 set above.
            var selectedTrigger = new DataTrigger(typeof(Ellipse))
            {
                Binding = new Binding(selectedPath, source: this),
                Value = true
            };
            selectedTrigger.Setters.Add(new Setter { Property = Shape.FillProperty, Value = new SolidColorBrush(SelectedGreen) });
            selectedTrigger.Setters.Add(new Setter { Property = Shape.StrokeProperty, Value = new SolidColorBrush(Color.Transparent) });
            // Written as 0d because StrokeThickness is a double property, and a setter's value
            // must match the property's type.
            selectedTrigger.Setters.Add(new Setter { Property = Shape.StrokeThicknessProperty, Value = 0d });
            ellipse.Triggers.Add(selectedTrigger);

            return ellipse;
        }

        /// <summary>
        /// Its command binding has no explicit source, so it resolves against the inherited
        /// BindingContext, for example UnlinkPayPalCommand on the view model.
        /// </summary>
        private static Button CreateUnlinkButton(string commandPath)
        {
            var unlinkButton = new Button
            {
                Margin = new Thickness(0),
                Padding = new Thickness(10),
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                ImageSource = "PayPalUnlink.png",
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            unlinkButton.SetBinding(Button.CommandProperty, commandPath);
            return unlinkButton;
        }

        /// <summary>
        /// For PayPal, addedPath is IsPayPalAdded: while that is false, the inverse converter shows
        /// this button, and once it turns true the button hides and the select row appears.
        /// commandPath resolves on the page, and automationName serves as both the AutomationId and
        /// the accessible name.
        /// </summary>
        private ImageButton CreateWalletButton(string automationName, string commandPath, string addedPath, string image, Aspect aspect, double height, IValueConverter inverseBooleanConverter)
        {
            var walletButton = new ImageButton
            {
                Margin = new Thickness(25, 10, 25, 40),
                Aspect = aspect,
                AutomationId = automationName,
                BackgroundColor = Color.Transparent,
                HeightRequest = height,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = PlatformImage(image),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 100
            };
            // Puts the image-only button into the accessibility tree so screen readers can
            // announce it by that name.
            AutomationProperties.SetIsInAccessibleTree(walletButton, true);
            AutomationProperties.SetName(walletButton, automationName);
            walletButton.SetBinding(ImageButton.CommandProperty, new Binding(commandPath, source: this));
            walletButton.SetBinding(IsVisibleProperty, new Binding(addedPath, converter: inverseBooleanConverter));
            return walletButton;
        }

        /// <summary>
        /// Returns a file image on Android and iOS and null on other platforms, where any image
        /// that uses it stays blank.
        /// </summary>
        private static ImageSource PlatformImage(string file)
        {
            return Device.RuntimePlatform == Device.Android || Device.RuntimePlatform == Device.iOS
                ? ImageSource.FromFile(file)
                : null;
        }
    }
}
