/*
 * A compiled-XAML content view that exposes two command slots as bindable properties, so a page or
 * view model can bind or assign the actions for requesting credit and contacting support; the
 * visual content comes from the XAML loaded in the constructor.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdeRio.IOS.Forms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreditRequestControl : ContentView
    {
        /// <summary>
        /// Both properties default to null and bind one way, so values flow from the binding source
        /// into the control but never back.
        /// </summary>
        public static readonly BindableProperty RequestCreditCommandProperty = BindableProperty.Create(nameof(RequestCreditCommand), typeof(ICommand), typeof(CreditRequestControl), null, BindingMode.OneWay);
        public static readonly BindableProperty ContactUsCommandProperty = BindableProperty.Create(nameof(ContactUsCommand), typeof(ICommand), typeof(CreditRequestControl), null, BindingMode.OneWay);

        public ICommand RequestCreditCommand
        {
            get { return (ICommand)GetValue(RequestCreditCommandProperty); }
            set
            {
                // Bindings write through SetValue directly, so this guard only applies to
                // assignments made in code; assigning an equal command returns without notifying.
                if (object.Equals(RequestCreditCommand, value))
                    return;
                SetValue(RequestCreditCommandProperty, value);
                OnPropertyChanged(nameof(RequestCreditCommand));
            }
        }

        public ICommand ContactUsCommand
        {
            get { return (ICommand)GetValue(ContactUsCommandProperty); }
            set
            {
                if (object.Equals(ContactUsCommand, value))
                    return;
                SetValue(ContactUsCommandProperty, value);
                OnPropertyChanged(nameof(ContactUsCommand));
            }
        }

        public CreditRequestControl()
        {
            // Builds the elements declared in the XAML; they do not exist before this call.
            InitializeComponent();
        }
    }
}
