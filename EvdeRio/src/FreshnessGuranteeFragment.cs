/*
 * Shows the freshness guarantee page. The layout's own header is hidden, the content is fetched
 * from the help topics service and loaded into a web view, and the toolbar takes the returned
 * title. The options menu, enabled only on FDR, is inflated with all items hidden, and when the
 * fragment is destroyed the toolbar title is reset to the FreshnessGuarantee string.
 */
using System;
using System.Text;
using Android.OS;
using Android.Views;
using Android.Widget;
using BELLERIA.Data;
using AndroidX.AppCompat.Widget;

namespace EvdeRio
{
    public class FreshnessGuranteeFragment : BaseFragment
    {
        AndroidX.AppCompat.Widget.Toolbar toolbar;
        const string _freshUrl = "https://www.grocer.example/shared/brandpop.jsp?brandId=bd_fd_fresh_guarantee";

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (BusinessPlatform.IsFDR)
                this.HasOptionsMenu = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_freshness, container, false);

            var frame = view.FindViewById(Resource.Id.linearLayout_mainHeader) as LinearLayout;
            if (frame != null)
                frame.Visibility = ViewStates.Gone;

            LoadFreshness(view);

            return view;
        }

        private async void LoadFreshness(View view)
        {
            // Any exception from the fetch or the UI update is caught and ignored, so the page
            // simply stays empty.
            try
            {
            var response = await HelpTopicsService.Instance.GetFreshnessGuaranteeInfo();

			// After the await the fragment may have been detached, and a null Activity skips all
			// UI work.
			if (Activity != null)
			{
				var webView = view.FindViewById(Resource.Id.webview_faq) as Android.Webkit.WebView;
				// The HTML is passed as base64 with a UTF-8 charset, so characters such as # or %
				// in the detail are not read as URL syntax by the web view.
				webView.LoadData(Convert.ToBase64String(Encoding.UTF8.GetBytes(response.Detail)), "text/html; charset=utf-8", "base64");
                toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
                toolbar.Title = response.Title;
			}
            }
            catch (Exception)
            {
            }
            
        }

        public override void OnDestroy()
        {
            
            base.OnDestroy();
            // The toolbar is looked up again in case the load never reached the point of setting
            // it.
            if (toolbar == null) toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            if (toolbar != null) { toolbar.Title = Resources.GetString(Resource.String.FreshnessGuarantee); }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.top_level_menu, menu);
            int count = menu.Size();

            for (int i = 0; i < count; i++)
                menu.GetItem(i).SetVisible(false);

            base.OnCreateOptionsMenu(menu, inflater);
        }
    }


}
