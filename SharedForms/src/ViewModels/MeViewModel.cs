/*
 * Backs the account screen: it builds the grouped menu in Groups, loads top-item products on
 * tablets, and exposes commands for logout, add-to-cart and starting to shop. SetupNavigationAsync
 * and SetupProductsAsync are separate entry points. Product loading fills AdProducts and
 * adInfoLookup first, and SortAdProducts then reads them to flag sponsored products. A missing or
 * empty product result turns on the start-shopping prompt, and menu and cart taps are handed to
 * FormsHelper.
 */
using System.Threading.Tasks;
using BELLERIA.Data;
using SharedForms.Models;
using SharedForms.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using System.Windows.Input;
using Talvador.Core;
using Grouping = SharedForms.Models.Grouping<string, string>;
using static SharedForms.Interfaces.FormsHelperMethods;

namespace SharedForms.ViewModels
{
public class MeViewModel : INotifyPropertyChanged
{
    public string NavigationBarTitle { get => "ME"; }

    private ICommand _logoutCommand;
    public ICommand LogoutCommand
    {
        get { return _logoutCommand; }
        set
        {
            if (Equals(_logoutCommand, value))
                return;
            _logoutCommand = value;
            OnPropertyChanged();
        }
    }

    private ICommand _cartClickCommand;
    public ICommand CartClickCommand
    {
        get { return _cartClickCommand; }
        set
        {
            if (Equals(_cartClickCommand, value))
                return;
            _cartClickCommand = value;
            OnPropertyChanged();
        }
    }

    private ObservableCollection<Grouping> _groups;
    private List<Product> _productsList;
    private bool _isStartShoppingVisible;
    private INavigation _navigation;
    private List<Product> AdProducts;
    private Dictionary<string, AdProductInfo> adInfoLookup;
    /// <summary>
    /// Scratch list reused for each menu group. It is cleared before and after filling, which works
    /// because Grouping copies its items.
    /// </summary>
    private List<string> Titles = new List<string>();
    /// <summary>
    /// Collects every menu entry from both groups in display order.
    /// </summary>
    private List<string> AllItems = new List<string>();
    /// <summary>
    /// True while SetupProductsAsync is fetching; it is reset on both success and failure.
    /// </summary>
    public bool LoadingProducts = false;

    private ICommand _startShoppingCommand;
    public ICommand StartShoppingCommand
    {
        get { return _startShoppingCommand; }
        set
        {
            if (Equals(_startShoppingCommand, value))
                return;
            _startShoppingCommand = value;
            OnPropertyChanged();
        }
    }

    public ObservableCollection<Grouping> Groups
    {
        get { return _groups; }
        set
        {
            if (Equals(_groups, value))
                return;
            _groups = value;
            OnPropertyChanged();
        }
    }

    public List<Product> ProductsList
    {
        get { return _productsList; }
        set
        {
            if (Equals(_productsList, value))
                return;
            _productsList = value;
            OnPropertyChanged();
        }
    }

    public bool IsStartShoppingVisible
    {
        get { return _isStartShoppingVisible; }
        set
        {
            if (_isStartShoppingVisible == value)
                return;
            _isStartShoppingVisible = value;
            OnPropertyChanged();
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The handler is copied to a local so that a subscriber leaving between the null check and the
    /// call cannot cause a null invocation.
    /// </summary>
    protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
    {
        PropertyChangedEventHandler handler = PropertyChanged;
        if (handler != null)
            handler(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// The commands are created here once; the navigation object is only stored.
    /// </summary>
    public MeViewModel(INavigation navigation)
    {
        _navigation = navigation;
        LogoutCommand = new Command(Logout);
        CartClickCommand = new Command<AnimationButtonParams>(AddToCartClick);
        StartShoppingCommand = new Command(StartShopping);
    }

    /// <summary>
    /// Does nothing unless a user is logged in and picks "Yes" in the confirmation. The spinner is
    /// hidden in finally, and a failed logout is logged as a warning rather than rethrown.
    /// </summary>
    async void Logout()
    {
        if ( AccountService.Instance != null
            &&AccountService.Instance.IsLoggedIn 
            && (await AlertHelper.ShowAlert(null, "Are you sure you want to logout?", "Yes", "No").ClickedButtonTask) == "Yes")
        {
            var spinner = ProgressHelper.ShowGlobalProgressSpinner();
            try
            {
                await AccountService.Instance?.Logout();
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
            finally
            {
                spinner?.HideSpinner();
            }
        }
    }

	/// <summary>
	/// Starts from a new collection on each call, so repeated calls do not stack sections. REORDER
	/// gets three entries and YOUR ACCOUNT gets eight, plus the tracking entry when not pointing to
	/// production.
	/// </summary>
	public void SetupNavigationAsync()
	{
		Groups = new ObservableCollection<Grouping>();
		Titles.Clear();
        AllItems.Clear();
        Titles.Add("Your Top Items");
        Titles.Add("Shop Past Orders");
        Titles.Add("Shopping Lists");
        AllItems.AddRange(Titles);
        Groups.Add(new Grouping("REORDER", Titles));
        Titles.Clear();
        Titles.Add("Email");
        Titles.Add("Password");
        Titles.Add("Notification & SMS Alerts");
        Titles.Add("Delivery Addresses");
        Titles.Add("Payment Methods");
        Titles.Add("Order History");
        Titles.Add("Delivery Pass");
        Titles.Add("Store Credits");
        // The tracking steps screen (track any order number, sample statuses) is for test servers only.
        if (!FdApiClientUrl.IsPointingToProduction)
            Titles.Add(SharedForms.Models.Enums.MyStoreMenu.TrackOrderSteps);
        AllItems.AddRange(Titles);
        Groups.Add(new Grouping("YOUR ACCOUNT", Titles));
        Titles.Clear();
    }

    /// <summary>
    /// Runs only on tablets; on phones, ProductsList and IsStartShoppingVisible are left unchanged.
    /// The page beacon is posted before products are read, and ad products are fetched with
    /// duplicates kept.
    /// </summary>
    public async Task SetupProductsAsync()
    {
        if (Device.Idiom == TargetIdiom.Tablet)
        {
			LoadingProducts = true;                          
			try
			{                          
			    var items = await MyItemsService.GetItemsWithCategories();                          
			    HookLogicHelper.instance.PostPageBeacon(items.PageBeacon);
			    List<Product> tempProductsList = await items.GetItems();            
			    if (items.AdProducts != null)            
			    {                          
			        this.AdProducts = await ProductService.Instance.GetProductsByPidListRetainDuplicates(items.AdProducts.Select(item => item.ID).ToList(), "Top Items");                          
			        // A duplicate ad ID keeps the info of its first entry.
			        this.adInfoLookup = items.AdProducts.GroupBy(s => (string)s.ID).ToDictionary(g => g.Key, g => g.First());
			    }                          
			    // SortAdProducts reads the AdProducts and adInfoLookup assigned just above, so it
			    // must run after them.
			    ProductsList = SortAdProducts(tempProductsList);            
			    LoadingProducts = false;               
			} 
			catch (Exception ex)             
			{                          
			    // On failure, ProductsList keeps its previous value and the visibility update
			    // below still runs.
			    LoadingProducts = false;                          
			    InsightsHelper.Warn(ex);               
			}                                     
			// The visibility update is posted to the main thread because it drives bound UI. For
			// example, a null list or a Count of 0 shows the start-shopping prompt, while one or
			// more products hide it.
			Device.BeginInvokeOnMainThread(() =>                          
			{                          
			    IsStartShoppingVisible = ProductsList == null || ProductsList?.Count <= 0;               
			});
		}
    }

    public void NavigateToTopicAsync(string item)
    {
		FormsHelper.SelectMyStoreOption(item);
	}

    void StartShopping()
    {
	    FormsHelper.SwitchToTab(GlobalTabSection.Shop);
    }

    void AddToCartClick(AnimationButtonParams buttonParams)
    {
	    FormsHelper.AddToCart(buttonParams);
    }

    /// <summary>
    /// Flags sponsored products in place and returns the same list without reordering it. An ad
    /// product is used only if it has an info entry keyed by ProdId and a matching product (the
    /// first match from Find). For example, with ads A and B and only A in the list, A is marked
    /// featured, gets its beacons copied and has ContentBeaconFired cleared, while B is ignored.
    /// </summary>
    public List<Product> SortAdProducts(List<Product> products)
    {
        if (this.AdProducts?.Count > 0)
        {
            foreach (var sponsoredProduct in this.AdProducts)
            {
                this.adInfoLookup.TryGetValue(sponsoredProduct.ProdId, out var imprInfo);
                if (imprInfo == null)
                {
                    continue;
                }
                var p = products.Find(product => product.ProdId == sponsoredProduct.ProdId);
                if (p == null)
                {
                    continue;
                }
                p.IsFeatured = true;
                p.ImpressionBeacon = imprInfo.ImpBeacon;
                p.ContentBeacon = imprInfo.ContentBeacon;
                p.ContentBeaconFired = false;
                // The ContainsKey check keeps an ID from being registered twice when the same ad
                // appears more than once.
                if (HookLogicHelper.instance.featuredProductSet != null && !HookLogicHelper.instance.featuredProductSet.ContainsKey(p.ProdId))
                {
                    HookLogicHelper.instance.featuredProductSet.Add(p.ProdId, p);
                }
            }
        }
        return products;
    }
}
}
