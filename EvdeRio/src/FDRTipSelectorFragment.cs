/*
 * Lets the user choose a delivery tip from a wheel picker or type a custom amount, then applies it
 * to the cart. Options and Values are parallel string arrays from resources: Options fills the
 * picker, and the entry at the same index in Values is parsed as the tip. The last position opens
 * a custom amount field, and text there overrides the picker value when it parses. Apply checks
 * the tip against the cached cart subtotal, sends it to the cart service, and closes the activity
 * on success.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Com.Aigestudio.Wheelpicker;
using Talvador.Core;
using BELLERIA.Data;

namespace EvdeRio
{
    public class FDRTipSelectorFragment : Fragment, WheelPicker.IOnItemSelectedListener
    {
        LinearLayout custom_tip_container;
        EditText custom_tip;
        WheelPicker tip_selector_picker;
        TextView apply_btn, tipping_info_btn;

        /// <summary>
        /// Options and Values must have matching lengths and order, because a picker position
        /// indexes Values directly.
        /// </summary>
        List<string> Options;
        List<string> Values;

        /// <summary>
        /// The tip that will be sent; it starts at 0 and changes only when a picker value or the
        /// custom text parses as a decimal.
        /// </summary>
        decimal selectedTip = 0;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var _options = Resources.GetStringArray(Resource.Array.Options);
            var _values = Resources.GetStringArray(Resource.Array.Values);

            Options = new List<string>();
            Values = new List<string>();

            Options.AddRange(_options);
            Values.AddRange(_values);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fdr_tip_selector, container, false);

            custom_tip_container = view.FindViewById<LinearLayout>(Resource.Id.custom_tip_container);
            custom_tip = view.FindViewById<EditText>(Resource.Id.custom_tip);
            tip_selector_picker = view.FindViewById<WheelPicker>(Resource.Id.tip_selector_picker);
            apply_btn = view.FindViewById<TextView>(Resource.Id.apply_btn);
            tipping_info_btn = view.FindViewById<TextView>(Resource.Id.tipping_info_btn);

            apply_btn.Click += Apply_btn_Click;
            tipping_info_btn.Click += Tipping_info_btn_Click;

            tip_selector_picker.Data = Options;
            // Starts at the first option and seeds selectedTip from its value, so Apply works
            // without the user scrolling.
            tip_selector_picker.SelectedItemPosition = 0;
            if (decimal.TryParse(Values[tip_selector_picker.SelectedItemPosition], out decimal amout))
            {
                selectedTip = amout;
            }

            tip_selector_picker.SetOnItemSelectedListener(this);
            custom_tip.SetFilters(new IInputFilter[] { new DecimalDigitsInputFilter(4, 2) });

            return view;
        }


        // On Apply Button Click.
        async void Apply_btn_Click(object sender, System.EventArgs e)
        {
            await SetTip();
        }

        /// <summary>
        /// A non-empty custom amount replaces the picker value only if it parses; otherwise the
        /// last picker value is kept. The activity closes only on a successful response, and an
        /// error shows an alert while the screen stays open.
        /// </summary>
        async Task SetTip()
        {
            if (!string.IsNullOrEmpty(custom_tip.Text))
            {
                if (decimal.TryParse(custom_tip.Text, out decimal amount))
                {
                    selectedTip = amount;
                }
            }
            if (validateTipAmount())
            {
                var spinner = ProgressHelper.ShowGlobalProgressSpinner();

                FdResponse response = await CartService.Instance.SetTip(selectedTip);

                // The spinner is hidden after the call returns and before its result is checked.
                spinner.HideSpinner();

                if (response.HasErrors)
                {
                    AlertHelper.ShowAlert("", Resources.GetString(Resource.String.delivery_tip_error));
                }
                else
                {
                    apply_btn.AnnounceForAccessibility("Tip Applied");
                    Activity?.Finish();
                }
            }
        }


        /// <summary>
        /// Will validate if the Tip Amount is valid 
        /// under 100% of the total cart value
        /// </summary>
        /// <returns>true if valid</returns>
        private bool validateTipAmount()
        {
            var isValid = false;
            var cart = CartService.Instance._cachedCartDetail;
            // With no cached cart the result is false and no alert is shown, so Apply silently
            // does nothing.
            if (cart != null)
            {
                decimal amount = cart.Subtotal;
                // The tip may equal the subtotal. Example: subtotal 50.00 and tip 60 fails, and
                // the alert quotes the cap formatted as currency for the current culture.
                if (selectedTip <= amount)
                {
                    isValid = true;
                }
                else
                {
                    AlertHelper.ShowAlert("", "That's quite a tip, thank you! As of now, we cap all electronic tips at 100% of the subtotal, making the highest allowed tip to be " + (String.Format("{0:C}",amount)) +" for this order.");
                }
            }
            return isValid;
        }

        // On Tipping Info Button Click.
        private void Tipping_info_btn_Click(object sender, System.EventArgs e)
        {
            AlertHelper.ShowAlert("", Resources.GetString(Resource.String.delivery_tip_indicator_message));
        }

        //On Item Selected Picker
        public void OnItemSelected(WheelPicker picker, Java.Lang.Object data, int position)
        {
            // Reacts only to this screen's tip picker.
            if (picker.Id.Equals(Resource.Id.tip_selector_picker))
            {
                // A value that doesn't parse leaves selectedTip unchanged and nothing is
                // announced.
                if (decimal.TryParse(Values[position], out decimal amount))
                {
                    selectedTip = amount;
                    tip_selector_picker.AnnounceForAccessibility("$" + selectedTip.ToString());
                }
                // Only the last position shows the custom field; moving away hides it and clears
                // its text, so a custom amount typed earlier can't override the picker value in
                // SetTip.
                if (position == Values.Count - 1)
                {
                    custom_tip_container.Visibility = ViewStates.Visible;
                }
                else
                {
                    custom_tip_container.Visibility = ViewStates.Gone;
                    custom_tip.Text = "";
                }
            }
        }
    }
}
