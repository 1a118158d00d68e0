/*
 * Shows a screen listing cart lines that cannot be delivered to the chosen address and turns the
 * user's button choice into a reconcile response. SubscribeHandler attaches an async handler to
 * the address service's darkstore error event. The handler collects the invalid line items and
 * looks up the delivery address. It then builds this fragment on the main thread, places it in the
 * static activity's container and awaits the fragment's TaskCompletionSource. The two buttons
 * wired in OnCreateView complete that task, and OnDestroy resets containerId and restores the
 * toolbar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Android.OS;
using AndroidX.Fragment.App;
using BELLERIA.Data;
using AndroidX.AppCompat.Widget;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using Talvador.Droid.Shared;
using Talvador.Core;


namespace EvdeRio
{
    public class UnavailableItemFragment : Fragment
    {
        Address selectedAddress;
        List<LineItem> invalidItems;
        List<Product> productList;
        ProgressBar progress_bar;
        TextView body_text, unavailable_header;
        /// <summary>
        /// Shared by all instances; the handler uses it as the host for the fragment, so it must be
        /// set before the event fires.
        /// </summary>
        public static FragmentActivity activity;
        /// <summary>
        /// Zero selects HelperMethods.ActionContainer; OnDestroy sets it back to zero after each
        /// use.
        /// </summary>
        public static int containerId;
        Toolbar toolbar;

        /// <summary>
        /// Completed by exactly one of RemoveItems or RevertAddress. A later click on either
        /// button is ignored once the task has completed.
        /// </summary>
        TaskCompletionSource<DarkStoreReconcileUserResponse> ReconcileTask = new TaskCompletionSource<DarkStoreReconcileUserResponse>();

        public UnavailableItemFragment()
        {

        }
        /// <summary>
        /// When no address is passed, selectedAddress stays null and the body text uses the generic
        /// message. productList has one entry per line item, and an entry is null wherever
        /// ProductConfiguration is null.
        /// </summary>
        public UnavailableItemFragment(List<LineItem> invalidItems, Address selectedAddress = null)
        {
            if (selectedAddress != null)
            {
                this.selectedAddress = selectedAddress;
            }
            this.invalidItems = invalidItems;
            productList = invalidItems.Select(item => item.ProductConfiguration?.CachedProduct).ToList();
        }

        public static void SubscribeHandler()
        {
            // Each call adds another handler. The value the handler returns is the user's choice,
            // passed back to the address service.
            AddressService.Instance.DarkstoreErrorHandler += async (AddressSetResponse obj) =>
            {
                var unavailableCartLineIds = obj.CartDetail.Unavailability.InvalidLines
                    .Select(x => x.CartLineId);
                var unavailableProducts = obj.CartDetail
                .GetAllLineItems().Where(x => unavailableCartLineIds
                .Contains(x.CartLineId)).ToList();
                UnavailableItemFragment unavailableItemFragment = null;
                // Without a DeliveryAddressId no lookup is made, and the fragment shows the
                // generic message.
                Address selectedAddr = obj.CartDetail.DeliveryAddressId.HasValue ?await AddressService.Instance.GetAddress(obj.CartDetail.DeliveryAddressId.Value):null;
                MainThreadHelper.InvokeOnMainThreadIfRequired(() =>
                {
                    unavailableItemFragment = new UnavailableItemFragment(unavailableProducts, selectedAddr);
                    if (!activity.IsFinishing)
                    {
                        // A containerId of zero means no caller chose a container, so the default
                        // action container is used.
                        if (containerId == 0)
                        {

                            activity.SupportFragmentManager.BeginTransaction().Replace(HelperMethods.ActionContainer, unavailableItemFragment).AddToBackStack(null).Commit();
                        }
                        else
                        {
                            activity.SupportFragmentManager.BeginTransaction().Replace(containerId, unavailableItemFragment).AddToBackStack(null).Commit();

                        }
                    }
                });
                // Resumes only when RemoveItems or RevertAddress sets the result, so reading
                // Result on the next line does not block.
                await unavailableItemFragment.ReconcileTask.Task;
                return unavailableItemFragment.ReconcileTask.Task.Result;

            };
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            View view = inflater.Inflate(Resource.Layout.fragment_unavailable_item, container, false);
            HelperMethods.HideKeyboard(Activity);
            var adapter = new ProductCardAdapter((AndroidX.AppCompat.App.AppCompatActivity)Activity, productList, null);
            // Set so the adapter can adjust the product cards for the different-address case.
            adapter.hideForDiffAddress = true;
            view.FindViewById<ListView>(Resource.Id.unavailable_listview).Adapter = adapter;
            TextView confirmBtn = view.FindViewById<TextView>(Resource.Id.remove_btn);
            confirmBtn.Typeface = FontHelper.PrimaryTypeface;
            confirmBtn.Text = GetString(Resource.String.remove);
            confirmBtn.Click += RemoveItems;
            confirmBtn.SetBackgroundResource(Resource.Drawable.round_button_red_bg);


            TextView cancelBtn = view.FindViewById<TextView>(Resource.Id.cancel_btn);
            cancelBtn.Typeface = FontHelper.PrimaryTypeface;
            cancelBtn.Text = "CHANGE ADDRESS";
            cancelBtn.Click += RevertAddress;
            cancelBtn.SetBackgroundResource(Resource.Drawable.round_button_green_bg);
            unavailable_header = view.FindViewById<TextView>(Resource.Id.unavailable_text);
            progress_bar = view.FindViewById<ProgressBar>(Resource.Id.progress_bar);
            toolbar = Activity.FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbar.SetTitle(Resource.String.category);
            body_text = view.FindViewById<TextView>(Resource.Id.body_text);
            // Names the street when an address is known; otherwise falls back to a generic
            // sentence.
            if (selectedAddress != null)
            {
                body_text.Text = "Unfortunately, the item(s) below are not available for delivery to this address: "+ selectedAddress.Street1+".";
            }else
            {
                body_text.Text = "Unfortunately, the item(s) below are not available for delivery at your selected address";
            }
            if (toolbar != null)
            {
                toolbar.Visibility = ViewStates.Gone;
            }
            // Hides the address locator while this screen is shown; RevertAddress shows it again
            // with the same animations.
            var addressLocatorFrag = Activity?.SupportFragmentManager?.FindFragmentByTag("AddressLocator");
            if (addressLocatorFrag != null && addressLocatorFrag.GetType() == typeof(AddressLocatorModuleFragment) && !activity.IsFinishing)
            {
                Activity.SupportFragmentManager.BeginTransaction().SetCustomAnimations(Resource.Animation.slide_left_one, Resource.Animation.slide_right_one, Resource.Animation.slide_left_one, Resource.Animation.slide_right_one).Hide(addressLocatorFrag).Commit();
            }

            return view;

        }

        private void RevertAddress(object sender, EventArgs e)
        {
            // Returning here keeps a second click from calling SetResult again, which would throw
            // on a completed task.
            if (ReconcileTask.Task.IsCompleted) return;
            progress_bar.Visibility = ViewStates.Visible;
            // Setting the result first lets the awaiting handler resume with OriginalAddress
            // before the screen is removed.
            ReconcileTask.SetResult(DarkStoreReconcileUserResponse.OriginalAddress);
            RemoveFragments();
            progress_bar.Visibility = ViewStates.Gone;
            var addressLocatorFrag = Activity?.SupportFragmentManager?.FindFragmentByTag("AddressLocator");
            if (addressLocatorFrag != null && addressLocatorFrag.GetType() == typeof(AddressLocatorModuleFragment) && !Activity.IsFinishing)
            {
                Activity.SupportFragmentManager.BeginTransaction().SetCustomAnimations(Resource.Animation.slide_left_one, Resource.Animation.slide_right_one, Resource.Animation.slide_left_one, Resource.Animation.slide_right_one).Show(addressLocatorFrag).Commit();
            }

        }

        /// <summary>
        /// Completes the task with RemoveContinue and then makes selectedAddress the current
        /// address, which may be null. After that it refreshes the cart count and any open cart
        /// view.
        /// </summary>
        async void RemoveItems(object sender, EventArgs e)
        {
            if (ReconcileTask.Task.IsCompleted) return;
            progress_bar.Visibility = ViewStates.Visible;
            ReconcileTask.SetResult(DarkStoreReconcileUserResponse.RemoveContinue);
            AddressService.Instance.CurrentAddress = selectedAddress;
            CartHelper.SetCartItemCount(false);
            if (CartHelper.cartAdapter != null)
            {
                // Rebuilds the cart view model from the cart service's cached detail so the open
                // cart adapter reflects the lines the service removed.
                var cartVM = new CartViewModel(await CartService.Instance.GetCartDetailCached(true), false);
                if (cartVM != null)
                {
                    CartHelper.cartAdapter.UpdateCart(cartVM);
                }
            }
            // Activity can be null after the await if the fragment was detached; in that case the
            // fragment is left in place.
            if (Activity == null) return;
            RemoveFragments();

            progress_bar.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// In a checkout activity the whole activity is finished. Elsewhere this fragment is
        /// removed, and the back stack entry added by the handler is popped.
        /// </summary>
        private void RemoveFragments()
        {
            if(this.Activity.GetType().ToString().Contains("CheckoutActivity"))
            {
                Activity.Finish();
            }
            else
            {
                if (!Activity.IsFinishing)
                {
                    Activity.SupportFragmentManager.BeginTransaction().Remove(this).Commit();
                    Activity.SupportFragmentManager.PopBackStack();
                }
            }

        }

        /// <summary>
        /// Resetting containerId here makes the next display use the default container unless a
        /// caller sets it again. The toolbar that OnCreateView hid is made visible.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            containerId = 0;
            if (toolbar != null)
            {
                toolbar.Visibility = ViewStates.Visible;
            }


        }

    }
}
