/*
 * Shows the products returned for one category in a grid whose RowCount follows device idiom and
 * orientation. The page is its own BindingContext. The constructor sets up the commands, an
 * initial RowCount and a one-item placeholder list. OnAppearing subscribes to display changes,
 * sets the analytics fields and loads the real products by id, and OnDisappearing removes that
 * subscription.
 */
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyItemsForDepartmentPage : ContentPage
    {
        /// <summary>
        /// Must be non-null before the page appears, because LoadProductsAsync reads its CatId and
        /// Name.
        /// </summary>
        public Category SelectedCategory;

        public ICommand BackButtonClickCommand
        {
            get => _backButtonClickCommand;

            set
            {
                // Each setter raises PropertyChanged only when the value actually changes, so
                // assigning the same instance does not refresh bindings.
                if (Equals(_backButtonClickCommand, value)) return;

                _backButtonClickCommand = value;
                OnPropertyChanged(nameof(BackButtonClickCommand));
            }
        }

        public ICommand CartClickCommand
        {
            get => _cartClickCommand;

            set
            {
                if (Equals(_cartClickCommand, value)) return;

                _cartClickCommand = value;
                OnPropertyChanged(nameof(CartClickCommand));
            }
        }

        public List<Product> Products
        {
            get { return _products; }
            set
            {
                if (Equals(_products, value)) return;
                _products = value;
                OnPropertyChanged(nameof(Products));
            }
        }

        public int RowCount
        {
            get => _rowCount;
            set
            {
                if (_rowCount == value) return;
                _rowCount = value;
                OnPropertyChanged(nameof(RowCount));
            }
        }        
        
        public string AnalyticsChannel;
        public string AnalyticsLocation;
        public string AnalyticsTitle;

        private ICommand _backButtonClickCommand;
        private ICommand _cartClickCommand;
        private List<Product> _products;
        private int _rowCount;
        
        public MyItemsForDepartmentPage()
        {
            InitializeComponent();

            // Hides the default back button; the bound BackButtonClickCommand pops the page
            // instead.
            NavigationPage.SetHasBackButton(this, false);
            BackButtonClickCommand = new Command(async () => await Navigation.PopAsync());
            CartClickCommand = new Command<AnimationButtonParams>(AddToCartClick);

            // Gives RowCount a value before any display-change event arrives; the handler ignores
            // its arguments, so null is accepted.
            SetRowCount(null, null);

            // One empty Product gives the bound view an item to show until LoadProductsAsync
            // replaces the list.
            Products = new List<Product>();
            Products.Add(new Product());

            BindingContext = this;
        }

        private void AddToCartClick(AnimationButtonParams buttonParams)
        {
            FormsHelper.AddToCart(buttonParams);
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Attached on each appearance and detached in OnDisappearing, so the page gets no
            // display events while it is off screen.
            DeviceDisplay.MainDisplayInfoChanged += SetRowCount;
            FormsHelper.SetToolbarTitle(this.Title);

            AnalyticsTitle = null;
            AnalyticsChannel = "reorder";
            AnalyticsLocation = "top_items";

            await LoadProductsAsync();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            DeviceDisplay.MainDisplayInfoChanged -= SetRowCount;
        }

        private void SetRowCount(object sender, DisplayInfoChangedEventArgs e)
        {
            var isTablet = DeviceInfo.Idiom == DeviceIdiom.Tablet;

            // For example, a tablet in landscape gets 5 and a phone gets 3; in portrait a tablet
            // gets 3 and a phone gets 2; Unknown gives 2 for both.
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

        public async Task LoadProductsAsync()
        {
            var response = await MyItemsService.GetMyProductsForDepartment(SelectedCategory.CatId);
            var productIds = new List<string>();

            var myProductsForDepartment = response.Products;
            // When the response has no product list, Products keeps its current value, which on
            // first load is the placeholder.
            if (myProductsForDepartment != null)
            {
                foreach (var product in myProductsForDepartment)
                {
                    productIds.Add(product.ProductId);
                }

                // Assigning a new list through the setter raises PropertyChanged, so the view
                // rebinds to the fetched products.
                Products = await ProductService.Instance.GetProductsFromProductIdList(productIds, SelectedCategory.Name);
                System.Console.WriteLine(Products.Count);
            }
        }
    }
}
