/*
 * Edit-address fragment shown as a verification step. The address constructor sets the inherited
 * address field. On resume the toolbar title is set only while an activity is attached and the app
 * is in the foreground. Every menu item is cleared after the base class prepares the menu.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using BELLERIA.Data;

namespace EvdeRio
{
    public class VerifyAddressFragment : EditAddressFragment
    {
        public VerifyAddressFragment()
        {
        }

        public VerifyAddressFragment(Address address)
        {
            this.address = address;
        }

        public override void OnResume()
        {
            base.OnResume();

            if (Activity != null && BaseActivity.isAppInForeGround)
            {
                Activity.FindViewById<Toolbar>(Resource.Id.toolbar).SetTitle(Resource.String.verifyAddress);
            }
        }

        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            base.OnPrepareOptionsMenu(menu);
            menu.Clear();
        }

        public override void OnDestroy() {
            base.OnDestroy();
        }
    }
}
