/*
 * A reusable view whose layout comes from its XAML and which exposes a sign-up command that a
 * parent page or view model can bind one-way.
 */
using System;
using System.Windows.Input;
using Talvador.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Controls {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeliveryPassPlanControl : ContentView {

        /// <summary>
        /// Defaults to null, so the control has no command until one is bound or set.
        /// </summary>
        public static readonly BindableProperty SignUpCommandProperty = BindableProperty.Create(
            propertyName: "SignUpCommand",
            returnType: typeof(System.Windows.Input.ICommand),
            declaringType: typeof(DeliveryPassPlanControl),
            defaultValue: default(ICommand),
            defaultBindingMode: BindingMode.OneWay
        );

        public ICommand SignUpCommand {
            get => (ICommand)GetValue(SignUpCommandProperty);
            set {
                // Skips storing an equal command and raising a repeat change notification.
                if (object.Equals(SignUpCommand, value)) return;
                SetValue(SignUpCommandProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Loads the compiled XAML layout.
        /// </summary>
        public DeliveryPassPlanControl() {
            InitializeComponent();
        }
    }
}
