/*
 * Shows one help section as an HTML string inside a WebView. The title, path and markup come from
 * an argument bundle built by newInstance. On each view creation the markup is restyled and its
 * links are rewritten before loading. The host activity is told about attach and detach when it
 * implements IHelpSectionWebFragment. On the IsFDR platform the fragment also takes part in the
 * options menu, but only to hide items.
 */
using System;
using System.Text.RegularExpressions;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using BELLERIA.Data;
using AndroidX.Fragment.App;

namespace EvdeRio
{
    public class HelpSectionWebFragment : Fragment
    {
        private const string KEY_TITLE = "key_title";

        private const string KEY_PATH = "key_path";

        private const string KEY_DATA = "key_data";
        
        private View rootView;

        private WebView webView;


        private string title;

        private string path;

        private string html;

        private IHelpSectionWebFragment webCallback;

        /// <summary>
        /// Use this instead of the constructor, because the values travel in Arguments and are read
        /// back in OnCreate and OnCreateView.
        /// </summary>
        public static HelpSectionWebFragment newInstance(string title, string path, string data)
        {
            HelpSectionWebFragment fragment = new HelpSectionWebFragment();
            Bundle args = new Bundle();
            args.PutString(KEY_TITLE, title);
            args.PutString(KEY_PATH, path);
            args.PutString(KEY_DATA, data);
            fragment.Arguments = args;
            return fragment;
        }

        public override void OnAttach(Android.Content.Context context)
        {
            base.OnAttach(context);
            try
            {
                webCallback = (IHelpSectionWebFragment)context;
                // An exception thrown by the host's own callback is swallowed here along with a
                // failed cast.
                webCallback.OnWebFragmentAttached(this);

            }
            catch (Exception) { }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (Arguments != null)
            {
                title = Arguments.GetString(KEY_TITLE, "");
                path = Arguments.GetString(KEY_PATH, "");
                html = Arguments.GetString(KEY_DATA, "");
            }

            // The options menu is requested only on this platform, so OnCreateOptionsMenu runs
            // only there.
            if (BusinessPlatform.IsFDR)
            {
                HasOptionsMenu = true; 
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            rootView = inflater.Inflate(Resource.Layout.help_section_web_fragment, container, false);
            webView = rootView.FindViewById<WebView>(Resource.Id.web);
            if (Arguments == null)
            {
                return rootView;
            }

            // Replaces the value read in OnCreate. The style block goes after the section markup,
            // and its relative font URLs are resolved against the base URL used for loading below.
            html = Arguments.GetString(KEY_DATA, "") + "<style>" +
                "@font-face { font-family: 'Roboto-Regular'; src: url('Fonts/Roboto-Regular.ttf');} " +
                "@font-face { font-family: 'Roboto-Bold'; src: url('Fonts/Roboto-Bold.ttf');} " +
                "body { margin: 0; padding: 0px 8px 60px 8px; }" +
                "td { font-family: 'Roboto-Regular'; font-size: 10; padding: 3px; }" +
                "td:last-child { text-align: center; }" +
                "th { font-family: 'Roboto-Bold'; font-size: 10; text-transform: uppercase; }" +
                "p { font-family: 'Roboto-Regular'; font-size: 10; padding: 3px; }" +
                "h1, .updated-food-saftey-home-header p { font-family: 'Roboto-Bold'; font-size: 12; text-transform: uppercase; }" +
                "h2 { font-family: 'Roboto-Bold'; font-size: 10; text-transform: uppercase; }" +
                "a, h3 { font-family: 'Roboto-Bold'; font-size: 11; text-transform: uppercase; color: black; }" +
                "li img, .master-food-safety-back-to-top, .updated-food-saftey-home-header img { display: none; }" +
                "</style>";
            // Prefixes the site host to each img src, also where a line holds several images.
            html = Regex.Replace(html, @"(<img [^>]*src=\"")([^\""]+\"")", @"$1https://www.grocer.example$2");
            // Runs before the href rewrite so that in-page anchors are unwrapped rather than given
            // the site host. For example, <a href="#top">Back</a> becomes just Back.
            html = Regex.Replace(html, @"<a [^>]*href=""#[^>]+>(.+?)</a>", @"$1");
            // Every remaining anchor gets the site host in front of its href value, so href="/faq"
            // becomes the full site address followed by /faq.
            html = Regex.Replace(html, @"(<a [^>]*href=\"")([^\""]+\"")", @"$1https://www.grocer.example$2");
            // Using the asset folder as the base URL lets the 'Fonts/...' URLs in the style block
            // load from the app's assets.
            webView.LoadDataWithBaseURL("file:///android_asset/", html, "text/html; charset=UTF-8", null, null);
            return rootView;
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            if (webView != null)
            {
                webView.StopLoading();
                // After this, the WebView property returns null until OnCreateView runs again.
                webView = null;
            }
            rootView = null;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            if (webCallback != null)
            {
                // The detach callback fires only when attach managed to set the callback.
                webCallback.OnWebFragmentDetached(this);
                webCallback = null;
            }
        }

        public WebView WebView
        {
            get { return webView; }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {


            inflater.Inflate(Resource.Menu.content_menu, menu);

            // The size covers every item the menu holds at this point, not just the ones inflated
            // from content_menu, so all of them are hidden.
            var count = menu.Size();
            for (var i = 0; i < count; i++)
                menu.GetItem(i).SetVisible(false);

            base.OnCreateOptionsMenu(menu, inflater);
        }
    }
}
