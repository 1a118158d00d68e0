// The second half of WismoActivity (absent from the source): TrackOrder and ShowWismoPage, written from their callers in WismoActivity.cs.
using BELLERIA.Data;
using EvdeRio.IOS.Forms;
using Xamarin.Forms.Platform.Android;

namespace EvdeRio.Views
{
    public partial class WismoActivity
    {
        /// <summary>
        /// The page that TrackOrder builds and the fragment that hosts it. The fragment stays null
        /// until ShowWismoPage first shows the page.
        /// </summary>
        WismoPage wismoPage;
        AndroidX.Fragment.App.Fragment wismoFragment;

        void TrackOrder(long orderId, OrderData orderData)
        {
            wismoPage = new WismoPage(orderId, orderData)
            {
                OpenReceiptPageAction = ViewReceipt,
                OpenSMSPageAction = OpenSMSPage,
                OpenMyOrdersAction = OpenMyOrdersPage,
                ModifyOrder = ModifyOrder,
                ShowCreditRequestAction = ShowCreditRequest,
                ShowContactUsAction = ShowContactUs
            };
            // Dropping the old fragment lets ShowWismoPage build one for this new page instead of
            // returning early.
            wismoFragment = null;
            ShowWismoPage();
        }

        void ShowWismoPage()
        {
            SupportActionBar.Title = "ORDER TRACKING";
            // The title is set every time. With no page yet, or with its fragment already made,
            // nothing is replaced, so repeated calls add no second fragment.
            if (wismoPage == null || wismoFragment != null)
                return;
            wismoFragment = wismoPage.CreateSupportFragment(this);
            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.fragmentContainer, wismoFragment)
                .Commit();
        }
    }
}
