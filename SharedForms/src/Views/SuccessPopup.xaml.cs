/*
 * Shows a message in a popup whose height is a sixth of the main display height, with the page
 * bound to itself so the XAML can read Message. Closing goes back through
 * FormsHelper.NavigateBack. Appearing and disappearing switch a shared popup-open flag in
 * FormsHelper on and off, so the flag is set only while this page is shown.
 */
using System;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuccessPopup
    {
        string _message = "";
        public string Message
        {
            get => _message;
            set
            {
                // The ordinal comparison skips the change notification when the text is unchanged.
                if (string.Equals(_message, value, StringComparison.Ordinal))
                    return;
                _message = value;
                OnPropertyChanged(nameof(Message));
            }
        }

        public SuccessPopup(string message)
        {
            InitializeComponent();
            ParentLayout.HeightRequest = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Height / 6;
            Message = message;
            // The binding context is set after Message is assigned, so the bindings read the final
            // text when they attach.
            BindingContext = this;
        }
        void Close_Clicked(object sender, EventArgs e)
        {
            FormsHelper.NavigateBack(true, false, true);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            FormsHelper.MarkRgPopupOpen(true);
        }

        protected override void OnDisappearing()
        {
            // The flag is cleared before the base disappearing logic runs, mirroring the order
            // used when it was set.
            FormsHelper.MarkRgPopupOpen(false);
            base.OnDisappearing();
        }
    }
}
