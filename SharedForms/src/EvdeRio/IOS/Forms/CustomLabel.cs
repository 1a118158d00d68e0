/*
 * Extends the Forms label with two bindable properties, a float kerning and a string font weight,
 * both declared two-way. Each is wrapped by a CLR property whose setter stores the value and
 * raises a change notification.
 */
using System;
using Xamarin.Forms;

namespace EvdeRio.IOS.Forms
{
    public class CustomLabel : Label
    {
        public static readonly BindableProperty KerningProperty = BindableProperty.Create("Kerning", typeof(float), typeof(CustomLabel), 0f, BindingMode.TwoWay);

        public static readonly BindableProperty FontWeightProperty = BindableProperty.Create("FontWeight", typeof(string), typeof(CustomLabel), "", BindingMode.TwoWay);

        public float Kerning
        {
            get { return (float)GetValue(KerningProperty); }
            set
            {
                // Equal values return early, so writing back the same kerning neither stores nor
                // notifies.
                if (Kerning == value)
                    return;

                SetValue(KerningProperty, value);
                OnPropertyChanged(nameof(Kerning));
            }
        }

        public string FontWeight
        {
            get { return (string)GetValue(FontWeightProperty); }
            set
            {
                // The comparison is ordinal, so values that differ only in case count as a change.
                if (String.Equals(FontWeight, value, StringComparison.Ordinal))
                    return;

                SetValue(FontWeightProperty, value);
                OnPropertyChanged(nameof(FontWeight));
            }
        }
    }
}
