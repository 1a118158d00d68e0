/*
 * Shows a popup listing the cart lines that the caller's ReplaceLineItems refer to. When it
 * appears, it sets the analytics fields, calls MarkRgPopupOpen(true) and loads the cached cart. It
 * then matches each replace entry to a cart line by CartLineId and publishes the matches through
 * UnavailableItems for the XAML bindings. Close and Done both pop the popup, and disappearing
 * calls MarkRgPopupOpen(false).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using BELLERIA.Data;
using Rg.Plugins.Popup.Services;
using static SharedForms.Interfaces.FormsHelperMethods;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class UnavailableProductListOverlay
	{
        private ICommand _closeCommand;
        public ICommand CloseCommand
        {
            get => _closeCommand;
            set
            {
                // Returns early on an equal value, so no change notification is raised and the
                // bindings are not refreshed.
                if (Equals(_closeCommand, value)) return;
                _closeCommand = value;
                OnPropertyChanged(nameof(CloseCommand));
            }
        }

        private ICommand _doneCommand;
        public ICommand DoneCommand
        {
            get => _doneCommand;
            set
            {
                if (Equals(_doneCommand, value)) return;
                _doneCommand = value;
                OnPropertyChanged(nameof(DoneCommand));
            }
        }
        
        public string AnalyticsChannel;
        public string AnalyticsLocation;
        public string AnalyticsTitle;

	    /// <summary>
	    /// Must be set before the overlay appears, since LoadUnavailableLineItems iterates it and a
	    /// null list throws there.
	    /// </summary>
	    private List<ReplaceLineItem> _replaceLineItems;
        public List<ReplaceLineItem> ReplaceLineItems
        {
            get => _replaceLineItems;
            set
            {
                if (Equals(_replaceLineItems, value)) return;
                _replaceLineItems = value;
                OnPropertyChanged(nameof(ReplaceLineItems));
            }
        }

	    private List<LineItem> _unavailableItems;
        public List<LineItem> UnavailableItems
        {
            get => _unavailableItems;
            set
            {
                if (Equals(_unavailableItems, value)) return;
                _unavailableItems = value;
                OnPropertyChanged(nameof(UnavailableItems));
            }
        }

	    public UnavailableProductListOverlay()
	    {
	        InitializeComponent();

	        CloseCommand = new Command(CloseOverlay);
	        DoneCommand = new Command(CloseOverlay);
	        // The bindings resolve against this page itself, so the setters' notifications update
	        // the view.
	        BindingContext = this;
	    }

	    /// <summary>
	    /// Both commands use this, so Close and Done behave the same.
	    /// </summary>
	    private async void CloseOverlay()
	    {
	        await PopupNavigation.Instance.PopAsync();
	    }
        
	    protected override void OnAppearing()
	    {
	        base.OnAppearing();

	        AnalyticsTitle = null;
	        AnalyticsChannel = "Unavailable Products";
	        AnalyticsLocation = "Unavailable Page";
	        
	        // Paired with the false call in OnDisappearing.
	        FormsHelper.MarkRgPopupOpen(true);

	        LoadUnavailableLineItems();
	    }

	    private async void LoadUnavailableLineItems()
	    {
	        var cartDetail = await CartService.Instance.GetCartDetailCached(false);
	        var cartLineItems = cartDetail.GetAllLineItems();
	        var unavailableLineItems = new List<LineItem>();
	        
	        foreach (var replaceLineItem in ReplaceLineItems)
	        {
	            unavailableLineItems.Add(cartLineItems.First(l => l.CartLineId == replaceLineItem.CartLineId));
	        }
	        
	        // A fresh list never equals the previous one, so the setter always notifies.
	        UnavailableItems = unavailableLineItems;
	    }

	    protected override void OnDisappearing()
	    {
	        FormsHelper.MarkRgPopupOpen(false);
			base.OnDisappearing();
        }
	}
}
