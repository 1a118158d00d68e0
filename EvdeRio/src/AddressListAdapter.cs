/*
 * Shows saved addresses as rows with name, street and phone, a selection radio button and an edit
 * button. Whether a row can be chosen depends on shared singleton state: the order being modified,
 * or otherwise the express context, can limit the choice to express-eligible addresses. Row colors
 * follow IsEnabled, and the address service's current address decides which radio is checked.
 * Tapping edit reads the row position from the button tag and shows an edit fragment in the given
 * container.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;

using Android.App;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Android.Graphics;

namespace EvdeRio
{
    using BELLERIA.Data;
    using Talvador.Droid.Shared;

    public class AddressListAdapter : BaseAdapter<Address>, View.IOnClickListener
    {
        AppCompatActivity context;
        List<Address> addresses;
        int containerId;
        AddressViewType mode;
        TextView edit_button;
        Order currentModifyingOrder;

        public AddressListAdapter(AppCompatActivity context, List<Address> addresses, int containerId, AddressViewType mode) : base()
        {
            this.context = context;
            this.addresses = addresses;
            this.containerId = containerId;
            this.mode = mode;

            // The order being modified is looked up only here, so IsEnabled uses the order as it
            // was when the adapter was built.
            if (OrderService.Instance.InModifyMode)
            {
                currentModifyingOrder = OrderService.Instance.orderHistoryCache.Orders.Find(o => o.Id == OrderService.Instance.CurrentModifyingOrderId);
            }
        }

        public override int Count
        {
            get { return addresses.Count; }
        }

        public override Address this[int index]
        {
            get { return addresses[index]; }
        }

        public override long GetItemId(int position)
        {
            return 0;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        /// <summary>
        /// Rows are enabled unless express rules apply. When an express order is being modified, or
        /// the express context is on outside modify mode, only express-eligible addresses are
        /// enabled. For example, an ineligible address stays enabled while a non-express order is
        /// being modified.
        /// </summary>
        public override bool IsEnabled(int position)
        {
            if (OrderService.Instance.InModifyMode == true)
            {
                return currentModifyingOrder.ExpressOrder ? addresses[position].ExpressEligible : true;
            }

            return ExpressService.Instance.ExpressContextEnabled ? addresses[position].ExpressEligible : true;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            Address addr = addresses[position];

            // A recycled row still holds the text, check state and colors of the address it showed
            // before, so these are set again below for every row.
            if (convertView == null)
            {
                convertView = context.LayoutInflater.Inflate(Resource.Layout.AddressRowView, null);
            }

            if (addr.IsPickup)
            {
                // Falls back to FullName when Name is null, so a pickup named "Downtown" shows
                // "PICKUP: DOWNTOWN".
                var upperPickupName = addr.Name?.ToUpper() ?? addr.FullName?.ToUpper();
                convertView.FindViewById<TextView>(Resource.Id.addressLbl).Text = $"PICKUP: {upperPickupName}";
            }
            else
            {
                convertView.FindViewById<TextView>(Resource.Id.addressLbl).Text = addr.FullName;
            }


            convertView.FindViewById<TextView>(Resource.Id.addressLbl).Typeface = FontHelper.SecondaryTypeface;

            // The street line and the formatted phone are joined by a single space.
            convertView.FindViewById<TextView>(Resource.Id.addressDescriptionLbl).Text = string.Format("{0} {1}", addr.Street1, addr.PhoneFormatted);

            convertView.FindViewById<TextView>(Resource.Id.addressDescriptionLbl).Typeface = FontHelper.SecondaryTypeface;

            var rb = convertView.FindViewById<RadioButton>(Resource.Id.optnRadioBtn);

            edit_button = convertView.FindViewById<TextView>(Resource.Id.editBtn);

            if (mode == AddressViewType.FromCheckout)
            {
                rb.Visibility = ViewStates.Visible;
            }

            // Comparing with a null current address gives false, so no row is checked when no
            // address is selected.
            if (addr.Id == AddressService.Instance.CurrentAddress?.Id)
            {
                rb.Checked = true;
            }
            else
            {
                rb.Checked = false;
            }

            // The position tag tells OnClick which address to edit, since this adapter is the one
            // listener for every row's button.
            edit_button.Tag = position;

            edit_button.SetOnClickListener(this);

            edit_button.Visibility = addr.IsPickup ? ViewStates.Gone : ViewStates.Visible;

            // In checkout mode the edit button is hidden even for non-pickup addresses, overriding
            // the line above.
            if (mode == AddressViewType.FromCheckout)
            {
                convertView.FindViewById<TextView>(Resource.Id.editBtn).Visibility = ViewStates.Gone;
            }

            if (IsEnabled(position))
            {
                SetUpEnabledStyle(convertView);
            }
            else
            {
                SetUpDisabledStyle(convertView);
            }

            return convertView;
        }

        /// <summary>
        /// A grey background and light grey text mark addresses that cannot be chosen in the
        /// current express context.
        /// </summary>
        void SetUpDisabledStyle(View convertView)
        {
            convertView.SetBackgroundColor(Android.Graphics.Color.Rgb(230, 230, 230));
            convertView.FindViewById<TextView>(Resource.Id.addressLbl).SetTextColor(Android.Graphics.Color.Rgb(200, 200, 200));
            convertView.FindViewById<TextView>(Resource.Id.addressDescriptionLbl).SetTextColor(Android.Graphics.Color.Rgb(200, 200, 200));
        }

        /// <summary>
        /// Restores the normal colors, because a recycled row may still have the disabled style.
        /// </summary>
        void SetUpEnabledStyle(View convertView)
        {
            convertView.SetBackgroundColor(Android.Graphics.Color.White);
            convertView.FindViewById<TextView>(Resource.Id.addressLbl).SetTextColor(Android.Graphics.Color.Black);
            convertView.FindViewById<TextView>(Resource.Id.addressDescriptionLbl).SetTextColor(HelperMethods.GetColor(Resource.Color.red, null));
        }

        /// <summary>
        /// Replaces the container with the editor for the tapped address, sliding in from the right
        /// and adding it to the back stack. Nothing opens while the activity is finishing.
        /// </summary>
        public void OnClick(View v)
        {
            var position = (int)v.Tag;

            if (!context.IsFinishing)
            {
                context.SupportFragmentManager.BeginTransaction()
                                                          .SetCustomAnimations(Resource.Animation.fragment_slide_in_from_right, Resource.Animation.fragment_slide_out_from_right, Resource.Animation.fragment_slide_in_from_left, Resource.Animation.fragment_slide_out_from_left)
                                                          .Replace(containerId, new EditAddressFragment(addresses[position], containerId))
                                                          .AddToBackStack(context.GetString(Resource.String.main_id)).Commit();
            }
        }
    }
}
