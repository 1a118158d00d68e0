/*
 * Backs the screen shown after a delivery pass purchase. The constructor reads the cart that
 * CartService has cached and derives the product name, the purchase message, the promo code and
 * which discount rows are visible. It exposes these as change-notifying properties. Loading runs
 * once, inside a global progress spinner, before the three commands are created. Any failure while
 * reading the cart replaces the screen with the shared delivery pass error page. The commands
 * leave the screen in different ways: closing pops the modal and then broadcasts a message,
 * shopping switches to the shop tab, and settings refreshes the pass info before opening the
 * settings screen.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Talvador.Core;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;

namespace SharedForms.ViewModels
{
	/// <summary>
	/// Each property setter returns early when the new value equals the stored one, so
	/// PropertyChanged fires only on real changes; strings compare ordinally, so a change of letter
	/// case still counts as a change.
	/// </summary>
	public class DeliveryPassConfirmationViewModel : INotifyPropertyChanged
	{
		#region BackingFields

		private CartDetail _dpCartDetail;
		private CartSummaryViewModel _dpCartSummary;
        private string _dpProductName;
        private string _dpPurchaseDescription;
        /// <summary>
        /// The three visibility flags start false and are set only by InitDPProductDetails, so if
        /// that method throws before reaching them they stay false.
        /// </summary>
        private bool _isGiftCardVisible = false;
        private bool _isStoreCreditVisible = false;
        private bool _isPromoCodeVisible = false;
        private string _dpPromoCode;
		private ICommand startShoppingCommand;
		private ICommand dpSettingsCommand;
		private ICommand closeCommand;
		/// <summary>
		/// Kept from the constructor and used only by CloseDeliveryPassPage to pop the modal.
		/// </summary>
		private Xamarin.Forms.INavigation Navigation;

		#endregion BackingFields

		#region Properties

		public CartDetail DPCartDetail
        {
            get { return _dpCartDetail; }
            set
            {
                if (Equals(_dpCartDetail, value)) return;
                _dpCartDetail = value;
                OnPropertyChanged("DPCartDetail");
            }
        }
		
        public CartSummaryViewModel DPCartSummary
        {
            get { return _dpCartSummary; }
            set
            {
                if (Equals(_dpCartSummary, value)) return;
                _dpCartSummary = value;
                OnPropertyChanged("DPCartSummary");
            }
        }

        public string DPProductName
        {
            get { return _dpProductName; }
            set
            {
				if (string.Equals(_dpProductName, value, System.StringComparison.Ordinal)) return;
				_dpProductName = value;
                OnPropertyChanged("DPProductName");
            }
        }
		
        public string DPPurchaseDescription
        {
            get { return _dpPurchaseDescription; }
            set
            {
				if (string.Equals(_dpPurchaseDescription, value, System.StringComparison.Ordinal)) return;
				_dpPurchaseDescription = value;
                OnPropertyChanged("DPPurchaseDescription");
            }
        }
		
        public bool IsGiftCardVisible
        {
            get { return _isGiftCardVisible; }
            set
            {   
                if (_isGiftCardVisible != value)
                {
                    _isGiftCardVisible = value;
                    OnPropertyChanged("IsGiftCardVisible");
                }
            }
        }
		
        public bool IsStoreCreditVisible
        {
            get { return _isStoreCreditVisible; }
            set 
            {
                if (_isStoreCreditVisible != value)
                {
                    _isStoreCreditVisible = value;
                    OnPropertyChanged("IsStoreCreditVisible");
                }
            }
        }
		
        public bool IsPromoCodeVisible
        {
            get { return _isPromoCodeVisible; }
            set 
            {
                if (_isPromoCodeVisible != value)
                {
                    _isPromoCodeVisible = value;
                    OnPropertyChanged("IsPromoCodeVisible");
                }
            }
        }
		
        public string DPPromoCode
        {
            get { return _dpPromoCode; }
            set
            {
				if (string.Equals(_dpPromoCode, value, System.StringComparison.Ordinal)) return;
				_dpPromoCode = value;
                OnPropertyChanged("DPPromoCode");
            }
        }
		
        public ICommand StartShoppingCommand
        {
            get => startShoppingCommand;
            private set
            {
                if (Equals(startShoppingCommand, value)) return;
                startShoppingCommand = value;
                OnPropertyChanged(nameof(StartShoppingCommand));
            }
        }
		
		public ICommand DPSettingsCommand
        {
            get => dpSettingsCommand;
            private set
            {
                if (Equals(dpSettingsCommand, value)) return;
                dpSettingsCommand = value;
                OnPropertyChanged(nameof(DPSettingsCommand));
            }
        }
		
		public ICommand CloseCommand
        {
            get => closeCommand;
            private set
            {
                if (Equals(closeCommand, value)) return;
                closeCommand = value;
                OnPropertyChanged(nameof(CloseCommand));
            }
        }
		#endregion Properties

		#region INotifyPropertyChanged implementation

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

		#endregion INotifyPropertyChange implementation

		#region Constructor

		public DeliveryPassConfirmationViewModel(Xamarin.Forms.INavigation Navigation)
		{
			this.Navigation = Navigation;

			// The spinner brackets InitDPProductDetails; because that method catches exceptions
			// from the cart read, HideSpinner is still reached when the read fails.
			IProgressSpinnerHandle progress = ProgressHelper.ShowGlobalProgressSpinner();
			
			InitDPProductDetails();

			progress?.HideSpinner();

			// The commands are created after the data load; each private setter raises
			// PropertyChanged, so a view that bound earlier picks them up.
			StartShoppingCommand = new Command(StartShopping);

			DPSettingsCommand = new Command(OpenDPSettings);

			CloseCommand = new Command(CloseDeliveryPassPage);
        }

		#endregion Constructor
		
		#region Commands implementation

		void InitDPProductDetails()
        {
            try
            {
				// Retrieving cached CartDetail
                DPCartDetail = CartService.Instance._cachedCartDetail;

                // Takes the first affiliate, then its first line item, then that item's first
                // nested line item. The ?. operators give null when a collection is null. First()
                // on an empty collection throws and sends control to the catch, as does a null
                // cached cart or a null ProductConfiguration.
                DPProductName = DPCartDetail.Affiliates?.First()?.LineItems?.First()?.LineItems?.First()?
                                .ProductConfiguration.CachedProduct.ProductName;

                // If the chain above yields null, concatenation treats it as empty, so the message
                // still forms, only without a product name.
                DPPurchaseDescription = "You have purchased a EvdeRio " + DPProductName + "! Your selected payment method has been charged.";

                DPCartSummary = new CartSummaryViewModel(DPCartDetail);

                DPPromoCode = CartService.Instance.CurrentPromoCodeResponse?.PromoCode;
				
                // Each flag is true only when the summary amount is present and non-zero; for
                // example, a GiftCard of 0 and a null StoreCredit both hide their rows.
                IsGiftCardVisible = DPCartSummary.GiftCard != null && DPCartSummary.GiftCard != 0;

                IsStoreCreditVisible = DPCartSummary.StoreCredit != null && DPCartSummary.StoreCredit != 0;

                IsPromoCodeVisible = DPCartSummary.PromoCode != null && DPCartSummary.PromoCode != 0;
            }
            catch
            {
                // Any exception from the block above lands here, and properties not yet assigned
                // keep their previous values.
                FormsHelper.ShowDPErrorPage();
            }
		}
		
        private async void CloseDeliveryPassPage()
        {
            // The modal is popped before the message is sent, so subscribers to "CloseDP" run
            // after this page has left the modal stack.
            await Navigation.PopModalAsync();

			MessagingCenter.Send<DeliveryPassConfirmationViewModel>(this, "CloseDP");
        }

        private void StartShopping()
        {
            try
            {
                // A failure to switch tabs is handled the same way as a failed load.
                FormsHelper.SwitchToTab(GlobalTabSection.Shop);
            }
            catch
            {
                FormsHelper.ShowDPErrorPage();
            }
        }

		async void OpenDPSettings()
        {
            // The settings screen is chosen from the pass info, which still holds the state from
            // before the purchase.
            await AccountService.Instance.GetDeliveryPassInfo();
            FormsHelper.ShowDPSettings();
        }

		#endregion Commands implementation
	}
}
