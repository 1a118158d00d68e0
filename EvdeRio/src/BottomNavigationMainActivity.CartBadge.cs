// The second half of BottomNavigationMainActivity (absent from the source): its [Activity] and SetupCartItemCountBadge, written from their callers.
using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.Widget;

namespace EvdeRio
{
    [Activity(Label = "EvdeRio", Theme = "@style/Theme.EvdeRioTheme", ScreenOrientation = ScreenOrientation.Behind, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.KeyboardHidden)]
    public partial class BottomNavigationMainActivity
    {
        // The cart tab's item count: CartHelper.SetCartItemCount fills and shows it.
        void SetupCartItemCountBadge()
        {
            var container = new FrameLayout(this) { Visibility = ViewStates.Gone };
            var count = new Button(this);
            container.AddView(count);
            bottomNavigation.AddView(container);

            CartHelper.CartItemsCountContainer = container;
            CartHelper.CartItemsCount = count;
            CartHelper.SetCartItemCount();
        }
    }
}
