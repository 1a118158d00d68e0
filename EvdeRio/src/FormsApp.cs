// The app's Xamarin.Forms Application (absent from the source): Application.Current, holding the shared styles and converters the pages look up.
namespace EvdeRio
{
    public class FormsApp : Xamarin.Forms.Application
    {
        public FormsApp()
        {
            Resources.MergedDictionaries.Add(new SharedForms.AppResources());
        }
    }
}
