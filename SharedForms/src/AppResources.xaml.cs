using Xamarin.Forms;

namespace SharedForms
{
	/// <summary>
	/// The shared converters and styles (AppResources.xaml) that the app's Application merges into
	/// its Resources, where the pages' StaticResource look-ups end.
	/// </summary>
	public partial class AppResources : ResourceDictionary
	{
		public AppResources()
		{
			InitializeComponent();
		}
	}
}
