/*
 * Backs the My Items grid: it chooses how many products fit per row from device type and
 * orientation, loads the user's items and departments once the session is established, and flags
 * sponsored products among them. Until loading finishes, Products holds one blank Product and
 * HasItems is true. Add-to-cart taps go to FormsHelper; the other command properties and
 * Navigation are only stored and announced when set.
 */
using System.Threading.Tasks;
using SharedForms.Converters;
using BELLERIA.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Essentials;
using System.Windows.Input;
using Talvador.Core;
using SharedForms.Models;
using SharedForms.Services;
using static SharedForms.Interfaces.FormsHelperMethods;


namespace SharedForms.ViewModels
{
public class MyItemsViewModel : INotifyPropertyChanged
{
	public string Title { get => "My Items"; }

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

	private ICommand _filterClickCommand;
	public ICommand FilterClickCommand
	{
		get { return _filterClickCommand; }
		set
		{
			if (Equals(_filterClickCommand, value))
				return;
			_filterClickCommand = value;
			OnPropertyChanged();
		}
	}

	private ICommand _backButtonClickCommand;
	public ICommand BackButtonClickCommand
	{
		get { return _backButtonClickCommand; }
		set
		{
			if (Equals(_backButtonClickCommand, value))
				return;
			_backButtonClickCommand = value;
			OnPropertyChanged();
		}
	}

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

	private INavigation _navigation;
	public INavigation Navigation
	{
		get { return _navigation; }
		set
		{
			if (Equals(_navigation, value))
				return;
			_navigation = value;
			OnPropertyChanged();
		}
	}

	private ContentPage _contentPage;
	public ContentPage contentPage
	{
		get { return _contentPage; }
		set
		{
			if (Equals(_contentPage, value))
				return;
			_contentPage = value;
			OnPropertyChanged();
		}
	}

	/// <summary>
	/// These two fields are filled together by LoadProductsAsync and read by SortAdProducts.
	/// </summary>
	private List<Product> AdProducts;
    private Dictionary<string, AdProductInfo> adInfoLookup;

    private List<Category> _categories;
	private List<Product> _products;
	private int _rowCount;
	private bool _hasItems;

	public event PropertyChangedEventHandler PropertyChanged;

	protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
	{
		PropertyChangedEventHandler handler = PropertyChanged;
		if (handler != null)
			handler(this, new PropertyChangedEventArgs(propertyName));
	}

	/// <summary>
	/// The row count is computed before anything binds, and the single placeholder product keeps
	/// the list non-empty until LoadProductsAsync replaces it.
	/// </summary>
	public MyItemsViewModel() 
	{
		SetRowCount(null, null);
		Products = new List<Product>();
		Products.Add(new Product());
		HasItems = true;
		CartClickCommand = new Command<AnimationButtonParams>(AddToCartClick);
    }
	public List<Category> Categories 
	{
		get { return _categories; }
		set 
		{
			if (Equals(_categories, value))
				return;
			_categories = value;
			OnPropertyChanged();
		} 
	}
    public List<Product> Products
	{
		get { return _products; }
		set
		{
			if (Equals(_products, value))
				return;
			_products = value;
			OnPropertyChanged();
		}
	}

	public int RowCount
	{
		get { return _rowCount; }
		set
		{
			if (_rowCount == value)
				return;
			_rowCount = value;
			OnPropertyChanged();
		}
	}
	public bool HasItems
	{
		get { return _hasItems; }
		set
		{
			if (_hasItems == value)
				return;
			_hasItems = value;
			OnPropertyChanged();
		}
	}

	/// <summary>
	/// The signature matches a display-info-changed handler so the method can follow rotation; its
	/// arguments are not read. Resulting counts: tablet landscape 5, phone landscape 3, tablet
	/// portrait 3, phone portrait 2, unknown orientation 2.
	/// </summary>
	public void SetRowCount(object sender, DisplayInfoChangedEventArgs e)
	{
        var isTablet = DeviceInfo.Idiom == DeviceIdiom.Tablet;
		switch (DeviceDisplay.MainDisplayInfo.Orientation)
		{
			case DisplayOrientation.Landscape:
        		RowCount = (isTablet ? 5 : 3);
				break;
			case DisplayOrientation.Portrait:
        		RowCount = (isTablet ? 3 : 2);
				break;
			case DisplayOrientation.Unknown:
        		RowCount = (2);
				break;
		}
	}

    /// <summary>
    /// Shows the spinner first, then awaits sessionEstablished before fetching, so an early call
    /// waits until that task completes. The steps then run in order: post the page beacon, read
    /// products, fetch ad products and their info, flag the ads, and finally publish products and
    /// departments.
    /// </summary>
    public async Task LoadProductsAsync()
	{
        var spinner = ProgressHelper.ShowGlobalProgressSpinner();
        try
        {
        await AccountService.Instance.sessionEstablished.Task;
        var items = await MyItemsService.GetItemsWithCategories();
        // Unlike the account screen, there is no catch here; the finally below still hides the
        // spinner if an exception occurs.
        HookLogicHelper.instance.PostPageBeacon(items.PageBeacon);
        var tempProdList = await items.GetItems();
        if (items.AdProducts != null)
        {
            this.AdProducts = await ProductService.Instance.GetProductsByPidListRetainDuplicates(items.AdProducts.Select(item => item.ID).ToList(), "Top Items");
            // A duplicate ad ID keeps its first entry.
            this.adInfoLookup = items.AdProducts.GroupBy(s => (string)s.ID).ToDictionary(g => g.Key, g => g.First());
        }
        // Ads are flagged before Products is assigned, so the view receives the featured flags in
        // the same update.
        tempProdList = SortAdProducts(tempProdList);
        Products = tempProdList;
        Categories = items.GetDepartments();
        }
        finally
        {
        spinner?.HideSpinner();
        }
    }

    /// <summary>
    /// Behaves like the account screen's SortAdProducts. It marks matching products featured in
    /// place, copies their beacons and resets ContentBeaconFired. Ad products without an info entry
    /// or a match are skipped, and the same list is returned without reordering.
    /// </summary>
    public List<Product> SortAdProducts(List<Product> products)
    {
        if (this.AdProducts?.Count > 0)
        {
            foreach (var sponsoredProduct in this.AdProducts)
            {
                // adInfoLookup is assigned alongside AdProducts, so it is set whenever AdProducts
                // has entries.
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
                // The ContainsKey check registers each product ID only once, even when an ad
                // repeats.
                if (HookLogicHelper.instance.featuredProductSet != null && !HookLogicHelper.instance.featuredProductSet.ContainsKey(p.ProdId))
                {
                    HookLogicHelper.instance.featuredProductSet.Add(p.ProdId, p);
                }
            }
        }
        return products;
    }
    void AddToCartClick(AnimationButtonParams buttonParams)
	{
        FormsHelper.AddToCart(buttonParams);
	}
}
}
