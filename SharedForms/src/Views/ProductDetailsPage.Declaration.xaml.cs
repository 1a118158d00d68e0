using Xamarin.Forms;

namespace SharedForms.Views{
public partial class ProductDetailsPage:ContentPage{}
}
