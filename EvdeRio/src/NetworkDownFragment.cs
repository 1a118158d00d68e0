/*
 * Full-screen dialog fragment that tells the user there is no internet connection;
 * HelperMethods.DisplayReachbilityStatus shows and dismisses it under the tag
 * "NetworkDownFragment". OnCreateDialog supplies a plain Dialog whose window is stretched to the
 * parent's size. OnCreateView inflates the message layout and sets its fonts from FontHelper, and
 * the dialog fragment then places that view into the dialog.
 */
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using Android.Widget;
using Android.Runtime;
using Android.Content;
using Android.App;


namespace EvdeRio
{
    public class NetworkDownFragment : AndroidX.Fragment.App.DialogFragment
    {
        public  override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.NetworkDownFragment, container, false);

            TextView noInternetIcon = (TextView)view.FindViewById(Resource.Id.no_internet_icon);
            TextView message = (TextView)view.FindViewById(Resource.Id.message);
            TextView bold_text = (TextView)view.FindViewById(Resource.Id.txt_bold);
            TextView logo = (TextView)view.FindViewById(Resource.Id.app_logo);

            noInternetIcon.Typeface = Talvador.Droid.Shared.FontHelper.PrimaryTypeface;
            message.Typeface = Talvador.Droid.Shared.FontHelper.PrimaryTypeface;
            bold_text.Typeface = Talvador.Droid.Shared.FontHelper.SecondaryTypeface;
            logo.Typeface = Talvador.Droid.Shared.FontHelper.SecondaryTypeface;

            noInternetIcon.Text = "¯\\_(ツ)_/¯";

            return view;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {

            RelativeLayout parent = new RelativeLayout(Activity);
            ViewGroup.LayoutParams parentParam = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
            parent.LayoutParameters = parentParam;

            Dialog dialog = new Dialog(Activity);
            dialog.SetContentView(parent);
            // The match-parent window size makes the dialog cover the screen instead of wrapping
            // the empty placeholder layout.
            dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            return dialog; 
        }

    }
   
}
