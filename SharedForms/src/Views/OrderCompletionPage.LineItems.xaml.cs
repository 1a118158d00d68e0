/*
 * Builds, in code, the row template for the order completion page's list, and wires the page to a
 * view model made from an order detail. Each row is a vertical stack with three parts: an optional
 * bold title, a horizontal product strip (image, name, quantity, prices), and an optional divider
 * with a subtotal. Each part's visibility is bound to the row item's own Title, IsLineItem or
 * Subtotal values. So one template can render rows that carry only a title, only a product, or
 * only a subtotal. Converters come from the page's resources first, then from the application's.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using BELLERIA.Data;
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using FFImageLoading.Work;
using SharedForms.Controls;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderCompletionPage : ContentPage
    {
        /// <summary>
        /// Only loads the XAML. The two-argument constructor chains here so that
        /// InitializeComponent has run before BindingContext is assigned.
        /// </summary>
        public OrderCompletionPage()
        {
            InitializeComponent();
        }

        public OrderCompletionPage(OrderDetail orderDetail, bool wasModifyingOrder) : this()
        {
            // The page's own bindings resolve against this view model, which is built from the
            // order detail and the flag passed in.
            BindingContext = new ViewModels.OrderCompletionViewModel(orderDetail, wasModifyingOrder);
        }

        /// <summary>
        /// A page-level resource wins over an application-level one with the same key. If neither
        /// dictionary holds the key, the application indexer throws. If the stored value is not an
        /// IValueConverter, the cast throws.
        /// </summary>
        private IValueConverter GetConverterResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return (IValueConverter)value;
            return (IValueConverter)Application.Current.Resources[key];
        }

        private DataTemplate CreateLineItemTemplate()
        {
            // The factory lambda runs once for each cell the list creates. Every row therefore
            // gets its own control tree and its own name scope, and the converter lookups repeat
            // for each cell.
            return new DataTemplate(() =>
            {
                var cell = new CustomViewCell();

                var root = new StackLayout
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(15, 10),
                    BackgroundColor = Color.White,
                    Orientation = StackOrientation.Vertical,
                    Spacing = 10
                };

                var titleLabel = new Label
                {
                    Margin = new Thickness(0),
                    BackgroundColor = Color.White,
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    TextColor = Color.Black,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // Visibility is computed from Title through the converter resource, so the title
                // label can collapse on rows whose Title is empty instead of reserving space.
                titleLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Title", converter: GetConverterResource("stringNullOrEmptyBoolConverter")));
                titleLabel.SetBinding(Label.TextProperty, new Binding("Title"));
                root.Children.Add(titleLabel);

                var lineItemLayout = new StackLayout
                {
                    Margin = new Thickness(0),
                    BackgroundColor = Color.White,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 10,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // IsLineItem is bound directly as the boolean that shows or hides the whole
                // product strip.
                lineItemLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLineItem"));

                var currentEventImg = new CachedImage
                {
                    Aspect = Aspect.AspectFit,
                    BitmapOptimizations = true,
                    CacheDuration = TimeSpan.FromDays(30),
                    CacheType = CacheType.All,
                    DownsampleToViewSize = true,
                    FadeAnimationEnabled = true,
                    HeightRequest = 50,
                    HorizontalOptions = LayoutOptions.Center,
                    LoadingPriority = LoadingPriority.High,
                    RetryCount = 2,
                    RetryDelay = 250,
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 50
                };
                Grid.SetColumn(currentEventImg, 0);
                // This deep path crosses several objects. If any segment is null, the binding
                // yields no value and the image stays empty instead of throwing.
                currentEventImg.SetBinding(CachedImage.SourceProperty, new Binding("ProductLineItem.ProductConfiguration.CachedProduct.PrimaryImage"));
                lineItemLayout.Children.Add(currentEventImg);

                // Fixed widths (130 for the name, 50 for the image and for the quantity) keep the
                // columns lined up from row to row inside a horizontal stack that has no grid
                // columns.
                var nameLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Center,
                    WidthRequest = 130
                };
                var nameLabel = new Label
                {
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    TextColor = Color.Black
                };
                nameLabel.SetBinding(Label.TextProperty, new Binding("ProductLineItem.ProductConfiguration.Product.Cached.CleanName"));
                nameLayout.Children.Add(nameLabel);
                lineItemLayout.Children.Add(nameLayout);

                var quantityLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Center,
                    WidthRequest = 50
                };
                var quantityLabel = new Label
                {
                    AutomationId = "productCount",
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.Black
                };
                // The accessible name matches the AutomationId, so screen readers and UI
                // automation identify the label by the same text.
                AutomationProperties.SetIsInAccessibleTree(quantityLabel, true);
                AutomationProperties.SetName(quantityLabel, "productCount");
                // F0 drops the fractional digits with rounding, so a quantity of 2.0 shows as "2"
                // and 2.6 shows as "3".
                quantityLabel.SetBinding(Label.TextProperty, new Binding("ProductLineItem.ProductConfiguration.Quantity", stringFormat: "{0:F0}"));
                quantityLayout.Children.Add(quantityLabel);
                lineItemLayout.Children.Add(quantityLayout);

                var priceLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand
                };
                var priceLabel = new Label
                {
                    AutomationId = "productPrice",
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    TextColor = Color.Black
                };
                AutomationProperties.SetIsInAccessibleTree(priceLabel, true);
                AutomationProperties.SetName(priceLabel, "productPrice");
                // C formats with the current culture's currency, so 12.5 shows as "$12.50" under
                // en-US.
                priceLabel.SetBinding(Label.TextProperty, new Binding("ProductLineItem.Price", stringFormat: "{0:C}"));
                priceLayout.Children.Add(priceLabel);

                var unitPriceLabel = new Label
                {
                    AutomationId = "productUnitPrice",
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    TextColor = Color.Black
                };
                AutomationProperties.SetIsInAccessibleTree(unitPriceLabel, true);
                AutomationProperties.SetName(unitPriceLabel, "productUnitPrice");
                // No string format is applied, so the unit price appears as the bound value's own
                // text.
                unitPriceLabel.SetBinding(Label.TextProperty, new Binding("ProductLineItem.UnitPrice"));
                priceLayout.Children.Add(unitPriceLabel);
                lineItemLayout.Children.Add(priceLayout);

                root.Children.Add(lineItemLayout);

                var divider = new BoxView
                {
                    BackgroundColor = Color.Black,
                    HeightRequest = 1
                };
                // The divider uses the same Subtotal condition as the subtotal row below, so the
                // line and the total appear or disappear together.
                divider.SetBinding(VisualElement.IsVisibleProperty, new Binding("Subtotal", converter: GetConverterResource("stringNullOrEmptyBoolConverter")));
                root.Children.Add(divider);

                var subtotalLayout = new StackLayout
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Orientation = StackOrientation.Horizontal
                };
                subtotalLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Subtotal", converter: GetConverterResource("stringNullOrEmptyBoolConverter")));

                // The caption is fixed text. Only the amount next to it is bound.
                var subtotalCaption = new Label
                {
                    FontSize = 16,
                    HorizontalOptions = LayoutOptions.Center,
                    Text = "Subtotal:",
                    TextColor = Color.Black
                };
                subtotalLayout.Children.Add(subtotalCaption);

                var subtotalLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 16,
                    HorizontalOptions = LayoutOptions.Center,
                    TextColor = Color.Black
                };
                subtotalLabel.SetBinding(Label.TextProperty, new Binding("Subtotal"));
                subtotalLayout.Children.Add(subtotalLabel);

                root.Children.Add(subtotalLayout);

                // The finished vertical stack becomes the cell's content. Building it before
                // registering names means the image is already inside the cell.
                cell.View = root;

                // Each cell gets its own name scope, so the name "CurrentEventImg" is registered
                // once per row rather than clashing across rows in one page-wide scope.
                var nameScope = new NameScope();
                NameScope.SetNameScope(cell, nameScope);
                ((INameScope)nameScope).RegisterName("CurrentEventImg", currentEventImg);
                // StyleId is filled in only when empty, giving the image an identifier equal to
                // its registered name without overwriting one set elsewhere.
                if (currentEventImg.StyleId == null)
                    currentEventImg.StyleId = "CurrentEventImg";

                return cell;
            });
        }
    }
}
