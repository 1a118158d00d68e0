using Xamarin.Forms;
using SharedForms.ViewModels;

namespace SharedForms.Views
{
    /// <summary>
    /// Help's "About" entry: the app version and the device, one row each, from AboutAppViewModel.
    /// </summary>
    public partial class AboutAppPage : ContentPage
    {
        public AboutAppPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, "");
            BindingContext = new AboutAppViewModel();
        }
    }
}
