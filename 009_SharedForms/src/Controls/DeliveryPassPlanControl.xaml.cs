using System;
using System.Windows.Input;
using Talvador.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Controls {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeliveryPassPlanControl : ContentView {

        /// <summary>
        /// Default mode is OneWayToSource, so an unset hosting binding receives this control's
        /// value rather than supplying one; the screen must bind explicitly OneWay for its command
        /// to reach the button.
        /// </summary>
        public static readonly BindableProperty SignUpCommandProperty = BindableProperty.Create(
            propertyName: "SignUpCommand",
            returnType: typeof(System.Windows.Input.ICommand),
            declaringType: typeof(DeliveryPassPlanControl),
            defaultValue: default(ICommand),
            defaultBindingMode: BindingMode.OneWayToSource
        );

        public ICommand SignUpCommand {
            get => (ICommand)GetValue(SignUpCommandProperty);
            set {
                // Skips SetValue and the change notification when the same command is assigned
                // again.
                if (object.Equals(SignUpCommand, value)) return;
                SetValue(SignUpCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public DeliveryPassPlanControl() {
            InitializeComponent();
        }
    }
}
