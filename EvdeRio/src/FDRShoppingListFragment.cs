/*
 * Lists the user's shopping lists and opens a chosen list's products in MyStoreActivity.
 * OnCreateView wires the view and subscribes to express-context updates, which reload the lists;
 * OnDestroyView removes that subscription and the item-click handler. A tapped list's products are
 * resolved in two passes: first by product id, then through the multi-product call for the ids the
 * first pass missed. List quantities and options are then copied onto them. OnResume shows the
 * live-chat bar from a stored flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;

namespace EvdeRio
{
    public class FDRShoppingListFragment : AndroidX.Fragment.App.Fragment
    {
        ListView shoppingListView;
        RelativeLayout liveChatLayout;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override void OnResume()
        {
            base.OnResume();
            // Read on every resume, so a chat started elsewhere shows the bar when the user comes
            // back.
            var isChatSessionStarted = HelperMethods.GetSharedBooleanData("isChatSessionStarted", Activity);
            liveChatLayout.Visibility = isChatSessionStarted ? ViewStates.Visible : ViewStates.Gone;
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View root = inflater.Inflate(Resource.Layout.fd_shopping_lists_main_layout, container, false);
            shoppingListView = root.FindViewById<ListView>(Resource.Id.shoppingListListView);
            liveChatLayout = root.FindViewById<RelativeLayout>(Resource.Id.live_chat_layout);
            liveChatLayout.Click += Live_chat_Click; ;
            LoadShoppingLists();
            // This subscription is removed again when the view is destroyed.
            ExpressService.Instance.OnExpressContextUpdated += ExpressService_OnExpressContextUpdated;
            shoppingListView.ItemClick += ShoppingListView_ItemClick;
            return root;
        }
        private void ExpressService_OnExpressContextUpdated(bool enabled)
        {
            LoadShoppingLists();
        }
        void Live_chat_Click(object sender, EventArgs e)
        {
            HelperMethods.Live_chat_call(Activity, 0);
        }
        public async void LoadShoppingLists()
        {
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            var shoppingLists = await ShoppingListsService.GetShoppingLists();
            // A missing Lists collection becomes an empty list, so the adapter shows no rows
            // instead of failing.
            List<MyShoppingListItem> listsList = shoppingLists.Lists ?? new List<MyShoppingListItem>();
            // Newest DateCreated first, ties broken by higher Id: two lists created together with
            // ids 7 and 9 put 9 first.
            var result = listsList.OrderByDescending(l => l.DateCreated).ThenByDescending(l => l.Id).ToList();
            // The adapter is replaced on the main thread because this code resumes after an await.
            MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
            {
                FDRShoppingListAdapter folderAdapter = new FDRShoppingListAdapter(Activity, result);
                shoppingListView.Adapter = folderAdapter;
            });
            spinner.HideSpinner();
        }

        private async void ShoppingListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The row's Tag holds the view holder, whose shopping list item supplies the Id used
            // here and the Label used as the title.
            var holder = (ShoppingListViewHolder)e.View.Tag;
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            var listProducts = await ShoppingListsService.GetShoppingListProducts(holder.MyShoppingListItem.Id);
            var newProdList = new List<Product>();
            if (listProducts?.Products != null && listProducts.Products.Any())
            {
                newProdList = await ProductService.Instance.GetProductsFromProductIdList(listProducts.Products.Select(p => p?.Product?.id).ToList(), cmSource: "Shop ShoppingList");
                var fromProductIds = new List<string>();
                var fromCategoryIds = new List<string>();
                foreach (var item in newProdList)
                {
                    fromProductIds.Add(item.ProdId);
                }
                foreach (var item in listProducts.Products)
                {
                    // Entries whose id did not come back from the id lookup are collected here;
                    // for entries A, B, C where only A and C resolve, B is fetched next.
                    if (!fromProductIds.Contains(item.ProductId))
                    {
                        fromCategoryIds.Add(item.ProductId);
                    }
                }
                if (fromCategoryIds.Count > 0)
                {
                    // categoryProds is the same list object as newProdList, so AddRange appends
                    // the fetched items to newProdList itself.
                    var categoryProds = newProdList;
                    var items = await ProductService.CreateProductFromMultiProductApi(fromCategoryIds.ToArray());
                    categoryProds.AddRange(items);
                }
                foreach (var item in newProdList)
                {
                    // Matching on ProductId copies the list's configuration and quantity onto each
                    // product; products with no matching entry keep their own values.
                    var found = listProducts.Products.Find(rp => rp != null && rp.ProductId == item.ProdId);
                    if (found != null)
                    {
                        item.ConfigurationDescription = found.ConfigurationDescription;
                        item.Options = found.Options;
                        item.SalesUnit = found.SalesUnit;
                        item.ConfiguredQuantity = found.Quantity;
                    }
                }
                // The products travel as JSON in an intent extra, with the list label as the
                // screen title.
                var intent = new Intent(RegisterActivity.CurrentActivity, typeof(MyStoreActivity));
                intent.PutExtra("MyStoreOption", "Shopping Lists Products");
                intent.PutExtra("newProdList", JsonHelper.Serialize(newProdList));
                intent.PutExtra("FDRShopListTitle", holder.MyShoppingListItem.Label);
                RegisterActivity.CurrentActivity.StartActivityForResult(intent, FDConstants.MYSTOREACTIVITY);
                RegisterActivity.CurrentActivity.OverridePendingTransition(Resource.Animation.right_slide_in, Resource.Animation.right_slide_out);
            }
            // Reached for empty lists too, so the spinner is hidden and the page view logged
            // whether or not anything opened.
            spinner.HideSpinner();
            AnalyticsService.PageView("ME:Shop From Lists", "ME");
        }
        public override void OnDestroyView()
        {
            shoppingListView.ItemClick -= ShoppingListView_ItemClick;
            ExpressService.Instance.OnExpressContextUpdated -= ExpressService_OnExpressContextUpdated;
            base.OnDestroyView();
        }
    }
}
