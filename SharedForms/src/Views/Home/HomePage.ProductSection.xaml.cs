/*
 * Builds, in code, the data template for the home page's product section. The section stacks a
 * header, a two-column grid showing the first two entries of HomeDetail.Products, and a View All
 * button. Data triggers on the product count hide the whole grid when there are no products, and
 * cover the second column with a blank box when there is exactly one. Each card's cart command
 * binds to the page's own BindingContext. The button's visibility comes from HideViewAllButton
 * through a converter found in page or application resources.
 */
using Xamarin.Forms;

using Talvador;
using SharedForms.Controls;

namespace SharedForms.Views.Home
{
    public partial class HomePage : ContentPage
    {
        private static readonly Color SectionBackgroundColor = Color.FromRgb(240, 240, 240);
        private static readonly Color ViewAllButtonColor = Color.FromRgb(64, 130, 69);

        /// <summary>
        /// Each time the factory runs it builds a new element tree. Its relative bindings expect
        /// the item's BindingContext to expose HomeDetail.
        /// </summary>
        private DataTemplate CreateProductSectionTemplate()
        {
            return new DataTemplate(() =>
            {
                var section = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0
                };

                section.Children.Add(new HomeProductHeaderControl());

                var productsContainer = new Grid
                {
                    BackgroundColor = SectionBackgroundColor,
                    HeightRequest = 330
                };

                // With a count of 0 this hides the container, so its fixed 330 height collapses
                // with the grid inside it.
                var noProductsTrigger = new DataTrigger(typeof(Grid))
                {
                    Binding = new Binding("HomeDetail.Products.Count"),
                    Value = "0"
                };
                noProductsTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
                productsContainer.Triggers.Add(noProductsTrigger);

                var productsGrid = new Grid
                {
                    Margin = new Thickness(8),
                    BackgroundColor = SectionBackgroundColor,
                    ColumnSpacing = 6,
                    HeightRequest = 330
                };
                productsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                productsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var firstProduct = new ProductCardControl();
                Grid.SetColumn(firstProduct, 0);
                // Each card binds to a fixed index, so at most two products are shown whatever the
                // list length.
                firstProduct.SetBinding(BindingContextProperty, new Binding("HomeDetail.Products[0]"));
                // The card's own BindingContext is the product item, so the cart command is read
                // from the page's BindingContext by using the page as the binding source.
                firstProduct.SetBinding(ProductCardControl.CartCommandProperty, new Binding("BindingContext.CartClickCommand", source: this));
                productsGrid.Children.Add(firstProduct);

                var secondProduct = new ProductCardControl();
                Grid.SetColumn(secondProduct, 1);
                secondProduct.SetBinding(BindingContextProperty, new Binding("HomeDetail.Products[1]"));
                secondProduct.SetBinding(ProductCardControl.CartCommandProperty, new Binding("BindingContext.CartClickCommand", source: this));
                productsGrid.Children.Add(secondProduct);

                // Hidden by default and placed in column 1, the same cell as the second card. The
                // negative vertical margin lets it reach slightly past the cell's top and bottom.
                var emptySlot = new BoxView
                {
                    Margin = new Thickness(0, -2),
                    BackgroundColor = SectionBackgroundColor,
                    IsVisible = false
                };
                Grid.SetColumn(emptySlot, 1);

                // Example: with Products.Count equal to 1 there is no second product, so this
                // shows the box over the empty second column.
                var singleProductTrigger = new DataTrigger(typeof(BoxView))
                {
                    Binding = new Binding("HomeDetail.Products.Count"),
                    Value = "1"
                };
                singleProductTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
                emptySlot.Triggers.Add(singleProductTrigger);
                productsGrid.Children.Add(emptySlot);

                productsContainer.Children.Add(productsGrid);
                section.Children.Add(productsContainer);

                var viewAllButton = new Button
                {
                    Margin = new Thickness(8, 0, 8, 12),
                    BackgroundColor = ViewAllButtonColor,
                    CornerRadius = 3,
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 16,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Text = "View All",
                    TextColor = Color.White,
                    VerticalOptions = LayoutOptions.Center
                };
                viewAllButton.Clicked += ViewAllClicked;
                // The converter is looked up each time the template is built. If none is found the
                // binding has no converter, so HideViewAllButton is applied to IsVisible directly
                // instead of inverted.
                viewAllButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("HomeDetail.HideViewAllButton", converter: FindConverter("inverseBooleanConverter")));
                section.Children.Add(viewAllButton);

                return section;
            });
        }

        /// <summary>
        /// Checks the page's resources first, then the application's, and returns the first match
        /// that is an IValueConverter. It returns null when the key is missing from both or maps to
        /// something else.
        /// </summary>
        private IValueConverter FindConverter(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value) && value is IValueConverter pageConverter)
                return pageConverter;

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value) && value is IValueConverter appConverter)
                return appConverter;

            return null;
        }
    }
}
