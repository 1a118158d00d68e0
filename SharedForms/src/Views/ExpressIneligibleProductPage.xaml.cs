 /*
  * Shows a popup that tells the user how many items cannot go in an express order, and offers
  * three actions that the XAML binds to. The constructor builds the message text and the three
  * commands, then makes the page its own binding context. Closing pops this popup from the popup
  * navigation stack. The cart action also switches to the Bag tab, and the learn-more action
  * starts the close and then pushes a tooltip popup.
  */
 using Talvador.Core;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Windows.Input;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using BELLERIA.Data;
using Application = Xamarin.Forms.Application;
using static SharedForms.Interfaces.FormsHelperMethods;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExpressIneligibleProductPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        private string _expIneligibleText;

        public ExpressIneligibleProductPage(int numOfNonExpressProducts)
        {
            InitializeComponent();

            // Counts above 1 take the plural wording, so 3 gives "3 items are unavailable for",
            // while 1 or less, including 0, gives the singular form.
            ExpIneligibleText = (numOfNonExpressProducts > 1) ? numOfNonExpressProducts.ToString() + " items are unavailable for" : numOfNonExpressProducts.ToString() + " item is unavailable for";

            HideClickCommand = new Xamarin.Forms.Command(BackAsync);
            CmdGotoCart = new Xamarin.Forms.Command(ViewCartButton);
            cmdLearnMore = new Xamarin.Forms.Command(ViewExpToolTip);

            // Set last, so the bindings first read commands and text that are already assigned.
            BindingContext = this;
        }

        private ICommand hideClickCommand;
        public ICommand HideClickCommand
        {
            get => hideClickCommand;
            set
            {
                // Skips the change notification when the same command instance is assigned again.
                if (object.Equals(hideClickCommand, value))
                    return;

                hideClickCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand cmdGotoCart;
        public ICommand CmdGotoCart
        {
            get => cmdGotoCart;
            set
            {
                if (object.Equals(cmdGotoCart, value))
                    return;

                cmdGotoCart = value;
                OnPropertyChanged();
            }
        }

        private ICommand _cmdLearnMore;
        public ICommand cmdLearnMore
        {
            get => _cmdLearnMore;
            set
            {
                if (object.Equals(_cmdLearnMore, value))
                    return;

                _cmdLearnMore = value;
                OnPropertyChanged();
            }
        }

        async void BackAsync()
        {        
            await PopupNavigation.Instance.PopAsync();
        }

        async void ViewCartButton()
        {
            // BackAsync is not awaited here, so the tab switch runs without waiting for the popup
            // to finish closing.
            BackAsync();
            FormsHelper.SwitchToTab(GlobalTabSection.Bag);
        }

        public string ExpIneligibleText
        {
            get { return _expIneligibleText; }
            set
            {
                // Ordinal comparison, so only an exact character match skips the notification.
                if (string.Equals(_expIneligibleText, value, StringComparison.Ordinal))
                    return;

                _expIneligibleText = value;
                OnPropertyChanged();
            }
        }

        public async void ViewExpToolTip()
        {
            BackAsync();
            // Pushed with animation right after the close is started, without waiting for that
            // close to complete.
            await PopupNavigation.Instance.PushAsync(new ExpressToolTipPage(), true);
        }
    }
}
