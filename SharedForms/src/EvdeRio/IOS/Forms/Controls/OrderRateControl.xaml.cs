/*
 * A content view whose layout lives in XAML; the constructor only loads that markup.
 */
using Xamarin.Forms;

namespace EvdeRio.IOS.Forms.Controls
{
    public partial class OrderRateControl : ContentView
    {
        public OrderRateControl()
        {
            InitializeComponent();
        }
    }
}
