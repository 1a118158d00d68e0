/*
 * A Switch subclass that adds a bindable IsExpress flag, which defaults to true and binds one-way.
 */
using Xamarin.Forms;

namespace SharedForms.Controls
{
    public class ExpressToggle : Switch
    {
        public static readonly BindableProperty IsExpressProperty =
            BindableProperty.Create(nameof(IsExpress), typeof(bool), typeof(ExpressToggle), true, BindingMode.OneWay);

        public bool IsExpress
        {
            get { return (bool)GetValue(IsExpressProperty); }
            set
            {
                // Returning early on an equal value means no property-changed notification is
                // raised for a no-op assignment.
                if (IsExpress == value)
                    return;

                SetValue(IsExpressProperty, value);
                OnPropertyChanged(nameof(IsExpress));
            }
        }
    }
}
