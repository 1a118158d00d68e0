/*
 * Extends the Forms WebView with two bindable properties, an integer font size and a color for
 * text, both registered with two-way binding by default. Each wrapper property reads its backing
 * BindableProperty and writes through SetValue only when the new value differs from the stored
 * one.
 */
using Xamarin.Forms;

namespace SharedForms.Controls
{
    public class WebViewNutrition : WebView
    {
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(
            nameof(FontSize),
            typeof(int),
            typeof(WebViewNutrition),
            default(int),
            BindingMode.TwoWay);

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(
            nameof(TextColor),
            typeof(Color),
            typeof(MonthYearPickerView),
            default(Color),
            BindingMode.TwoWay);

        public WebViewNutrition() { }

        /// <summary>
        /// When FontSize is set from XAML text, FontSizeConverter converts that text.
        /// </summary>
        [TypeConverter(typeof(FontSizeConverter))]
        public int FontSize
        {
            get { return (int)GetValue(FontSizeProperty); }
            set
            {
                // Returning on an equal value skips both the store and the extra change
                // notification.
                if ((int)GetValue(FontSizeProperty) == value)
                    return;

                SetValue(FontSizeProperty, value);
                // Raised after SetValue, so listeners see the value that was just stored.
                OnPropertyChanged(nameof(FontSize));
            }
        }

        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set
            {
                if ((Color)GetValue(TextColorProperty) == value)
                    return;

                SetValue(TextColorProperty, value);
                OnPropertyChanged(nameof(TextColor));
            }
        }
    }
}
