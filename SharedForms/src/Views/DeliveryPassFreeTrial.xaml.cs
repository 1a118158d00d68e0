using Xamarin.Forms;
using SharedForms.ViewModels;

namespace SharedForms.Views
{
    /// <summary>
    /// The DeliveryPass free trial offer that DeliveryPassActivity shows; its commands are
    /// DeliveryPassFreeTrialViewModel's.
    /// </summary>
    public partial class DeliveryPassFreeTrial : ContentPage
    {
        public DeliveryPassFreeTrial()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = new DeliveryPassFreeTrialViewModel(Navigation);
        }
    }
}
