/*
 * Code-behind for a XAML-defined Xamarin.Forms control whose markup is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace SharedForms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeliveryPassCartSummaryControl
    {
        public DeliveryPassCartSummaryControl()
        {
            // Builds the elements declared in the XAML; named children exist only after this call.
            InitializeComponent();
        }
    }
}
