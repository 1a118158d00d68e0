/*
 * Supplies address suggestion rows to an autocomplete view from a list replaced through
 * updateAddressList. Rows for addresses that are not express eligible are greyed out and reported
 * as disabled when express rules apply. In modify mode those rules come from the order being
 * changed, fetched from the order history cache. Otherwise they come from ExpressService. The
 * adapter's Filter passes nothing back, so only updateAddressList changes the rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using BELLERIA.Data;

namespace EvdeRio
{
    public class SuggestAddressAdapter : BaseAdapter, IFilterable
    {

        Context c;
        List<Address> addressList;
        Order currentModifyingOrder;

        /// <summary>
        /// When true, only the last row shows the powered-by label.
        /// </summary>
        public bool shouldDisplayPoweredByGoogle = false;

        SuggestAddressFilter _filter;

        public SuggestAddressAdapter(Context c)
        {
            this.c = c;
            if (OrderService.Instance.InModifyMode)
            {
                // Looked up here, and again by IsEnabled while still missing; Find returns null
                // when the id is not in the history cache.
                this.currentModifyingOrder = OrderService.Instance.orderHistoryCache.Orders.Find(o => o.Id == OrderService.Instance.CurrentModifyingOrderId);
            }
        }

        public void updateAddressList(List<Address> newAddressList)
        {
            addressList = newAddressList;
            NotifyDataSetChanged();
        }

        public override int Count
        {
            get
            {
                // A null list counts as zero rows, so an adapter that has not received a list yet
                // draws nothing.
                return this.addressList != null ? this.addressList.Count : 0;
            }
        }

        public Address GetAddressAtPos(int pos)
        {
            // Null comes back only for a null list; a position outside a non-null list still
            // throws.
            return this.addressList != null ? this.addressList[pos] : null;

        }

        public override Java.Lang.Object GetItem(int position)
        {
            try
            {
                // Any exception, such as a null list, is swallowed, and the item reads as null.
                return new Java.Lang.String(GetAddressAtPos(position).ToLongAddressString());
            }
            catch (Exception) { }
            return null;

        }

        public override long GetItemId(int position)
        {
            // Every row reports id 0.
            return 0;
        }

        /// <summary>
        /// In modify mode the express flag of the order being changed decides when that order is
        /// found; otherwise the app-wide express context does. A non-express case allows every row.
        /// </summary>
        public override bool IsEnabled(int position)
        {
            if (OrderService.Instance.InModifyMode)
            {
                if (this.currentModifyingOrder == null)
                {
                    this.currentModifyingOrder = OrderService.Instance.orderHistoryCache.Orders.Find(o => o.Id == OrderService.Instance.CurrentModifyingOrderId);
                }
                if (this.currentModifyingOrder != null)
                {
                    // Example: if the order being changed is express and this address is not
                    // eligible, the result is false and the row is greyed.
                    return !this.currentModifyingOrder.ExpressOrder || this.addressList[position].ExpressEligible;
                }
            }
            // Also reached in modify mode while the order is still not found. Example: with
            // express context on and an ineligible address, the row is disabled.
            return !ExpressService.Instance.ExpressContextEnabled || this.addressList[position].ExpressEligible;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            LayoutInflater inflater = (LayoutInflater)c.GetSystemService(Context.LayoutInflaterService);
            // A new row is inflated on every call and convertView is ignored, so styling from an
            // earlier row never carries over.
            View addressAutocompleteItemView = inflater.Inflate(Resource.Layout.AddressAutocompleteItemView, null);

            var tv = addressAutocompleteItemView.FindViewById<TextView>(Resource.Id.tvAddressText);
            var poweredByView = addressAutocompleteItemView.FindViewById<TextView>(Resource.Id.PoweredByGoogleTextView);

            // With five addresses, only position 4 shows the label.
            if (this.shouldDisplayPoweredByGoogle && position == Enumerable.Count(this.addressList) - 1)
            {
                poweredByView.Visibility = ViewStates.Visible;
            }
            else
            {
                poweredByView.Visibility = ViewStates.Gone;
            }


            Address address = addressList[position];
            tv.Text = address.ToLongAddressString();

            // if this addr not allowed, set the color  to gray
            if (!IsEnabled(position))
            {
                addressAutocompleteItemView.SetBackgroundColor(Color.Rgb(230, 230, 230));
                tv.SetTextColor(Color.Rgb(200, 200, 200));
            }
            return addressAutocompleteItemView;
        }

        public Filter Filter
        {
            get
            {
                // Created on first access and reused after that.
                if (this._filter == null)
                {
                    this._filter = new SuggestAddressFilter(this);
                }
                return (this._filter);
            }
        }




    }
}
