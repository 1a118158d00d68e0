/*
 * Popup page that binds to itself and offers a close command, which pops the topmost popup from
 * the plugin's navigation stack.
 */
using System.Diagnostics;
using System.Windows.Input;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace SharedForms.Views
{
    public partial class ProductRatingDetailsPage : PopupPage
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ICommand closeCommand;
        public ICommand CloseCommand
        {
            get { return closeCommand; }
            set
            {
                // Unchanged values return early, so bindings get no redundant change notice.
                if(object.Equals(closeCommand,value))return;
                closeCommand = value;
                OnPropertyChanged("CloseCommand");
            }
        }
        public ProductRatingDetailsPage()
        {
            InitializeComponent();
            CloseCommand = new Command(DismissOverlay);
            // Set after the command exists, so bindings to CloseCommand find it.
            BindingContext = this;
        }

        async void DismissOverlay()
        {
            // Pops whichever popup is on top, not necessarily this page.
            await PopupNavigation.Instance.PopAsync();
        }
    }
}
