/*
 * Lists the user's saved addresses and, depending on the view mode, either hands the tapped
 * address back to a payment screen or sets it as the delivery address through the address service
 * and then closes. OnCreateView inflates the layout, adds an add-address footer except in payment
 * mode, and starts an asynchronous load that builds the adapter. The addresses field is filled
 * only when that load finishes, and item clicks index into it by position. closeFragment either
 * finishes the hosting activity with an OK result or pops the back stack, depending on isActivity.
 */
using System;
using System.Collections.Generic;
using BELLERIA.Data;
using Talvador.Core;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Views.Accessibility;
using Android.Widget;
using Android.Graphics;
using Talvador.Droid.Shared;
using Android.Content;
using Android.Content.PM;
using Android.Util;
using Android.Views.Animations;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Views.InputMethods;
using System.Threading.Tasks;
using System.Linq;
using static EvdeRio.EditAddressFragment;
using Google.Android.Material.Dialog;
using AndroidX.RecyclerView.Widget;

namespace EvdeRio
{
    public class AddressBookFragment : BaseFragment
    {
        private int containerId;
        private bool isActivity;

        private List<Address> addresses;

        private ListView addressList;
        private ProgressBar address_list_progress;
        /// <summary>
        /// mode decides three things: which list is loaded (all addresses for FromPayment, eligible
        /// ones otherwise), whether pickup addresses are kept (only for FromCheckout), and what a
        /// tap does (in Standard mode a tap does nothing).
        /// </summary>
        private AddressViewType mode;
        private AndroidX.AppCompat.Widget.Toolbar toolbar;
        View view;

        /// <summary>
        /// Leaves containerId, isActivity and mode at their default values.
        /// </summary>
        public AddressBookFragment()
        {

        }

        public AddressBookFragment(AddressViewType mode, int containerId, bool isActivity = true)
        {
            this.containerId = containerId;
            this.isActivity = isActivity;
            this.mode = mode;
        }

        public override string Title => this.GetString(Resource.String.title_address_book);

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override async void OnResume()
        {
            base.OnResume();
            // Focus is announced to accessibility services one second after resume. Because the
            // method is async void, the caller does not wait for this.
            await Task.Delay(TimeSpan.FromSeconds(1));
            view.SendAccessibilityEvent(EventTypes.ViewFocused);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.address_book_fragment, container, false);

            addressList = view.FindViewById<ListView>(Resource.Id.address_list);
            address_list_progress = view.FindViewById<ProgressBar>(Resource.Id.address_list_progress);

            var addButton = inflater.Inflate(Resource.Layout.list_item_address_add, null);
            addButton.FindViewById<TextView>(Resource.Id.button_text).Typeface = FontHelper.PrimaryTypeface;
            if (this.mode != AddressViewType.FromPayment)
            {
                addressList.AddFooterView(addButton);
            }
            // LoadAddresses is async void and returns at its first await, so the adapter is
            // attached only after this method has returned the view.
            LoadAddresses(addressList);

            addressList.ItemClick += AddressList_ItemClick;
            addButton.Click += AddNew_Click;

            toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            toolbar.SetTitle(Resource.String.title_address_book);

            AnalyticsService.PageView("AddressBook", mode.ToString());

            return view;
        }

        void AddNew_Click(object sender, EventArgs e)
        {
            if (IsAdded)
            {
                // The edit screen replaces this list in the same container and goes on the back
                // stack, so Back returns here. The four animations are, in order, enter, exit,
                // pop-enter and pop-exit.
                Activity.SupportFragmentManager.BeginTransaction()
                .SetCustomAnimations(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left, Resource.Animation.slide_in_left, Resource.Animation.slide_out_right)
                .Replace(this.containerId, new EditAddressFragment(null, this.containerId))
                .AddToBackStack(this.GetString(Resource.String.dialog_title_address_edit))
                .Commit();
            }
        }

        async void AddressList_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // In payment mode the address is passed to the target fragment, which is cast to
            // EditPaymentFragment. The list is then popped without calling the address service.
            if (this.mode == AddressViewType.FromPayment)
            {
                (TargetFragment as EditPaymentFragment).UseAddress(addresses[e.Position]);
                if (IsAdded)
                {
                    Activity.SupportFragmentManager.PopBackStack();
                }
                return;
            }
            if (this.mode != AddressViewType.Standard)
            {
                address_list_progress.Visibility = ViewStates.Visible;
                // These are static fields shared by every UnavailableItemFragment, so the values
                // from the most recent caller are the ones in effect.
                UnavailableItemFragment.activity = Activity;
                UnavailableItemFragment.containerId = this.containerId;
                AddressSetResponse response = null;
                response = await AddressService.Instance.SetAddress(addresses[e.Position], false);
                // A plant-switch availability message on the returned address takes priority over
                // error handling. The overlay is shown, and this screen closes only when the
                // overlay is dismissed.
                if (response.Address != null && !string.IsNullOrEmpty(response.Address.PlantSwitchMessage) && response.Address.PlantSwitchMessage.Contains("Changing delivery address may have affected product availability."))
                {
                    address_list_progress.Visibility = ViewStates.Gone;
                    var overlay = new DeliveryAreaChangeOverlay();
                    overlay.OverlayDismissed += () => closeFragment();
                    overlay.Show(Activity.SupportFragmentManager, "DeliveryAreaChangeOverlay");
                    return;
                }

                // Errors are examined only when hosted in an activity. In fragment mode the screen
                // closes as if the call had succeeded.
                if (this.isActivity)
                {
                    address_list_progress.Visibility = ViewStates.Gone;

                    if (response.HasErrors)
                    {
                        // An age-verification error opens the age check, whose completion closes
                        // the screen. An error containing the availability text closes silently.
                        // Any other error shows an alert and leaves the screen open, unless
                        // express context is enabled, in which case the screen closes.
                        if (response.HasAgeVerificationError)
                        {
                            AlcoholFragment alcoholFragment = new AlcoholFragment(AlcoholMode.AgeVerify, Activity);
                            alcoholFragment.alcoholActionComplete += (bool retry) => closeFragment();
                            alcoholFragment.ShowsDialog = true;
                            alcoholFragment.Show(Activity.SupportFragmentManager, "alcoholFragment");
                        }
                        else if (!response.ErrorString.Contains("Changing delivery address may have affected product availability."))
                        {
                            if (!ExpressService.Instance.ExpressContextEnabled)
                            {
                                FdAlertHelper.ShowResponseAlert(response);
                            }
                            else
                            {
                                closeFragment();
                            }
                        }
                        else
                        {
                            closeFragment();
                        }
                        return;
                    }
                }

                addressList?.AnnounceForAccessibility("Address Selected");


                address_list_progress.Visibility = ViewStates.Gone;

                closeFragment();
            }
        }

        /// <summary>
        /// In activity mode this reports Result.Ok to the launching activity and finishes with a
        /// fade; otherwise it pops this fragment. Neither path runs once the fragment is detached.
        /// </summary>
        private void closeFragment()
        {
            if (this.isActivity)
            {
                if (IsAdded)
                {
                    Activity.SetResult(Result.Ok);
                    Activity.Finish();
                    Activity.OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out);
                }
            }
            else if (IsAdded)
            {
                Activity.SupportFragmentManager.PopBackStack();
            }
        }
        async void LoadAddresses(ListView addressList)
        {
            try
            {
                address_list_progress.Visibility = ViewStates.Visible;
                AddressListResponse response = await AddressService.Instance.ListAddressesCached();
                // A null response or a null list yields null, which is replaced by an empty list
                // below.
                this.addresses = (this.mode == AddressViewType.FromPayment) ? response?.AllAddress?.ToList() : response?.EligibleAddresses?.ToList();


                if (this.addresses != null)
                {
                    if (this.mode != AddressViewType.FromCheckout)
                    {
                        // The loop runs backwards so that RemoveAt never skips an item. For
                        // example, [A, P1, P2, B] checks B, removes P2, then removes P1, leaving
                        // [A, B]. A forward loop would move P2 into index 1 and skip it.
                        for (int i = this.addresses.Count - 1; i >= 0; i--)
                        {
                            if (this.addresses[i].IsPickup)
                            {
                                this.addresses.RemoveAt(i);
                            }
                        }
                    }
                }
                else
                {
                    // An empty list keeps addresses non-null for the adapter and for item clicks.
                    this.addresses = new List<Address>();
                }

                var adapter = new AddressListAdapter((AndroidX.AppCompat.App.AppCompatActivity)Activity, addresses, containerId, mode);
                addressList.Adapter = adapter;
                adapter.NotifyDataSetChanged();
                address_list_progress.Visibility = ViewStates.Gone;
            }
            catch (Exception ex)
            {
                // Failures while loading or binding are only logged, and the list is left without
                // an adapter.
                InsightsHelper.Warn(ex);
            }
        }
    }
}
