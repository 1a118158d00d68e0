/*
 * Shows a free delivery pass error modal whose only action, the OK button, pops the host
 * activity's fragment back stack to return to the previous step.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Talvador.Droid.Shared;

namespace EvdeRio
{
    public class FDRFreeDlvPassErrorFragment : Fragment
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        
        /// <summary>
        /// Layout is inflated with attachToRoot false, so the fragment manager adds it to the
        /// container itself.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.FDR_Modal_FreeDlvPass_Error, container, false);
            var btnOkay = view.FindViewById<TextView>(Resource.Id.btnOkay);
            btnOkay.Click += BtnOkay_Click;
            var lblError = view.FindViewById<TextView>(Resource.Id.lblError);
            var lblErrorDesc = view.FindViewById<TextView>(Resource.Id.lblErrorDesc);
            
            lblErrorDesc.Typeface= FontHelper.SecondaryTypeface;
            lblError.Typeface = FontHelper.PrimaryTypeface;
            btnOkay.Typeface = FontHelper.VERDANA_BOLD;
            return view;
        }

        private void BtnOkay_Click(object sender, EventArgs e)
        {
            // Popping is skipped when the fragment is detached or its activity is finishing,
            // because there would be no usable fragment manager state.
            if (Activity != null && !Activity.IsFinishing && IsAdded)
            {
                Activity.SupportFragmentManager.PopBackStack();
            }
        }
    }
}
