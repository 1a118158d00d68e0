/*
 * Rating view whose build-time compiled XAML layout the constructor loads through
 * InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ProductRatingControl : ContentView
	{
		public ProductRatingControl ()
		{
			InitializeComponent ();
		}
	}
}
