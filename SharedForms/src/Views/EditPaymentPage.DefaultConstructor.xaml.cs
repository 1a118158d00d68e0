/*
 * Default constructor that only loads the page's compiled XAML layout.
 */
using SharedForms.ViewModal;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]

	public partial class EditPaymentPage : ContentPage
	{
		public EditPaymentPage()
		{
			InitializeComponent();
		}
	}
}
