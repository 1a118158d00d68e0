/*
 * Filters and reorders the product list it is given, then shows it in a grid whose row count
 * follows device type and screen orientation. The constructor stores the list in Products and runs
 * LoadProducts, which filters by stock state, moves featured items to the positions in
 * HookLogicHelper.instance.featuredIndices, and pushes unavailable items to the end. The result
 * goes into FinalProducts, and either the product list or the empty message is shown. The page is
 * its own BindingContext, so its XAML binds to these properties, and each setter raises change
 * notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyListProductsPage : ContentPage
    {
        ICommand _backButtonClickCommand;
        public ICommand BackButtonClickCommand
        {
            get => _backButtonClickCommand;
            set
            {
                if (Equals(_backButtonClickCommand, value))
                    return;

                _backButtonClickCommand = value;

                OnPropertyChanged();
            }
        }

        ICommand _cartClickCommand;
        public ICommand CartClickCommand
        {
            get => _cartClickCommand;
            set
            {
                if (Equals(_cartClickCommand, value))
                    return;

                _cartClickCommand = value;

                OnPropertyChanged();
            }
        }

        List<Product> _products;
        public List<Product> Products
        {
            get => _products;
            set
            {
                if (Equals(_products, value))
                    return;

                _products = value;

                OnPropertyChanged();
                // ShowProducts is derived from Products.Count, so it is notified here too.
                OnPropertyChanged(nameof(ShowProducts));
            }
        }

        List<Product> _finalproducts;
        public List<Product> FinalProducts
        {
            get => _finalproducts;
            set
            {
                if (Equals(_finalproducts, value))
                    return;

                _finalproducts = value;

                OnPropertyChanged();
                OnPropertyChanged(nameof(ShowProducts));
            }
        }

        /// <summary>
        /// Reads Products, not FinalProducts.
        /// </summary>
        public bool ShowProducts => Products.Count > 0;

        int _rowCount;
        public int RowCount
        {
            get => _rowCount;
            set
            {
                if (_rowCount == value)
                    return;

                _rowCount = value;

                OnPropertyChanged();
            }
        }

        public MyListProductsPage(List<Product> products)
        {
            InitializeComponent();

            NavigationPage.SetHasBackButton(this, false);

            // LoadProducts reads and replaces Products, so Products must be set first.
            Products = products;

            LoadProducts();

            BackButtonClickCommand = new Command(async () =>
            {
                await Navigation.PopAsync();
            });

            CartClickCommand = new Command<AnimationButtonParams>(AddToCartClick);

            // Sets the first RowCount before any display change. The sender and event arguments
            // are not used.
            SetRowCount(null, null);

            BindingContext = this;
        }

        private void AddToCartClick(AnimationButtonParams buttonParams)
        {
            FormsHelper.AddToCart(buttonParams);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Unsubscribed in OnDisappearing, so row counts update only while the page is shown.
            DeviceDisplay.MainDisplayInfoChanged += SetRowCount;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            DeviceDisplay.MainDisplayInfoChanged -= SetRowCount;
        }

        void SetRowCount(object sender, DisplayInfoChangedEventArgs e)
        {
            var isTablet = DeviceInfo.Idiom == DeviceIdiom.Tablet;

            // For example, a phone in landscape gets 3 rows and a tablet in portrait also gets 3.
            // An unknown orientation gets 2 on any device.
            switch (DeviceDisplay.MainDisplayInfo.Orientation)
            {
                case DisplayOrientation.Landscape:
                    RowCount = isTablet ? 5 : 3;
                    break;
                case DisplayOrientation.Portrait:
                    RowCount = isTablet ? 3 : 2;
                    break;
                case DisplayOrientation.Unknown:
                    RowCount = 2;
                    break;
            }
        }

        public List<Product> SortAvailableToBottom(List<Product> products)
        {
            // Removes the unavailable items and appends them in their original order, so the
            // available items keep their order too. The list passed in is changed in place and
            // returned.
            var product = products.FindAll(p => p.Available == false);
            products.RemoveAll(p => p.Available == false);
            products.AddRange(product);

            return products;
        }

        public List<Product> SortAdProducts(List<Product> products)
        {
            // This is the helper's own list, so each placement removes its index for later calls
            // as well.
            List<int> indices = HookLogicHelper.instance.featuredIndices;

            // A copy of products in their first order, so each featured item is met once and no
            // item is skipped when another moves.
            List<Product> sortedProducts = new List<Product>(products);

            for (int i = 0; i < sortedProducts.Count; i++)
            {
                if (sortedProducts[i].IsFeatured)
                {
                    if (indices.Count != 0)
                    {
                        // For example, products [A, B, F] with only F featured and indices [0]
                        // becomes [F, A, B], leaving indices empty. If the first index is not
                        // below the list size, nothing moves, and the same index is tried for the
                        // next featured item.
                        if (indices.First() < products.Count)
                        {
                            var product = sortedProducts[i];
                            products.Remove(product);
                            products.Insert(indices.First(), product);

                            indices.RemoveAt(0);
                        }
                    }
                }
            }

            return products;
        }

        public void LoadProducts()
        {
            // Keeps only items whose SkuInfo.Available is 0 or 3.
            Products = Products.Where(p => p.SkuInfo.Available == 0 || p.SkuInfo.Available == 3).ToList();

            // Drops items that are both unavailable and limited in quantity.
            Products = Products.Where(p => p.Available || !p.SkuInfo.LimitedQuantity).ToList();

            Products = SortAdProducts(Products);

            // Runs after the featured placement, so an unavailable featured item still ends up at
            // the bottom.
            Products = SortAvailableToBottom(Products);

            FinalProducts = Products;

            // If the list is null or empty, the no-products view is shown.
            if (FinalProducts?.Count > 0)
            {
                ProductsList.IsVisible = true;
                NoProducts.IsVisible = false;
            }
            else
            {
                ProductsList.IsVisible = false;
                NoProducts.IsVisible = true;
            }
        }
    }
}
