/*
 * A coupon-info page that binds its XAML to itself and offers one close command, which navigates
 * back through the shared navigation helper.
 */
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static SharedForms.Interfaces.FormsHelperMethods;

namespace SharedForms.Views.Cart
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CouponInfoPage : ContentPage
    {
        public ICommand CloseCommand
        {
            get => closeCommand;
            set
            {
                // Skips the change notification when the same command is assigned again, so
                // bindings are not refreshed needlessly.
                if (Equals(closeCommand, value))
                {
                    return;
                }
                closeCommand = value;
                OnPropertyChanged(nameof(CloseCommand));
            }
        }

        #region Fields

        ICommand closeCommand;

        #endregion

        #region Constructors

        public CouponInfoPage()
        {
            InitializeComponent();
            CloseCommand = new Command(DismissOverlay);
            // Binding the page to itself lets XAML bindings reach CloseCommand directly.
            BindingContext = this;
        }

        #endregion


        #region Internal

        /// <summary>
        /// Runs when CloseCommand executes.
        /// </summary>
        void DismissOverlay()
        {
            FormsHelper.NavigateBack(true, false, false, null);
        }

        #endregion
    }
}
