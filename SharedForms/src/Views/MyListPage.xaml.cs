/*
 * Shows the user's shopping lists and opens the products of a tapped list. The constructor starts
 * LoadShoppingLists without awaiting it. That method waits for the account session, fetches the
 * lists and assigns Items. Because Items raises a property change and the page is its own binding
 * context, the list fills in once loading finishes. Tapping a list fetches its entries and loads
 * full product records for them. Each entry's configuration is copied onto the matching product
 * before the products are shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Talvador.Core;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyListPage : ContentPage
    {
        private System.Collections.ObjectModel.ObservableCollection<MyShoppingListItem> _items;
        public System.Collections.ObjectModel.ObservableCollection<MyShoppingListItem> Items
        {
            get => _items;
            set
            {
                // Assigning the same collection instance again raises no change notification.
                if (Equals(_items, value)) return;
                _items = value;
                OnPropertyChanged();
            }
        }
        public MyListPage()
        {           
            InitializeComponent();

            LoadShoppingLists();

            BindingContext = this;
        }

        public async void LoadShoppingLists()
        {
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();

            // Lists are requested only after the account session task completes, and the spinner
            // stays visible while waiting.
            await AccountService.Instance.sessionEstablished.Task;

            var response = await ShoppingListsService.GetShoppingLists();
            // On a null response or a null Lists, Items keeps its previous value.
            if (response != null && response.Lists != null)
            {
                Items = new System.Collections.ObjectModel.ObservableCollection<MyShoppingListItem>(response.Lists);
            }

            spinner?.HideSpinner();
        }

        /// <summary>
        /// Taps are ignored when the tapped item is null. When the list has no products, nothing is
        /// shown and only the selection is cleared, so the row can be tapped again.
        /// </summary>
        private async void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null)
                return;

            var listItem = (MyShoppingListItem)e.Item;

            var spinner = ProgressHelper.ShowGlobalProgressSpinner();

            var response = await ShoppingListsService.GetShoppingListProducts(listItem.Id);

            spinner?.HideSpinner();

            var newProdList = new List<Product>();

            if (response != null && response.Products != null && response.Products.Any())
            {
                newProdList = await ProductService.Instance.GetProductsFromProductIdList(response.Products.Where(p => !ExpressService.Instance.ExpressContextEnabled).Select(p => p.Product.id).ToList(), "Shop ShoppingList");
                foreach (var item in newProdList)
                {
                    if (item == null) continue;
                    // Entries are matched by ProductId against the product's ProdId. Products with
                    // no matching entry keep their own configuration fields.
                    var responseProduct = response.Products.Find(rp => rp != null && rp.ProductId == item.ProdId);
                    if (responseProduct != null)
                    {
                        item.ConfigurationDescription = responseProduct.ConfigurationDescription;
                        item.Options = responseProduct.Options;
                        item.SalesUnit = responseProduct.SalesUnit;
                        item.ConfiguredQuantity = responseProduct.Quantity;
                    }
                }
                ((ListView)sender).SelectedItem = null;

                FormsHelper.ShowShoppingListProducts(listItem.Label, newProdList);
            }

            ((ListView)sender).SelectedItem = null;
        }
    }
}
