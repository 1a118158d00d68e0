using Xamarin.Forms.Xaml;

// Every page's XAML is compiled at build time (XamlC), so a name, type or property the XAML gets
// wrong fails the build instead of the page at run time.
[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
