/*
 * Lets the user check whether an address and zip code can be served, starting as a collapsed
 * teaser that grows into an entry form. ExpandLocator animates the activity's locator container
 * with LocatorAnimation and, when the animation ends, swaps the teaser for the entry fields and
 * opens the keyboard. CheckAvailability resolves the zip to city, state and country and checks the
 * combined address with the service. It then replaces the container's content with an
 * AddressLocatorSubmitFragment whose three flags depend on which service types are delivered.
 * Passing true for the constructor's expanded argument makes OnCreateView run the expansion
 * immediately.
 */
using Android.App;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Fragment.App;
using BELLERIA.Data;
using System.Net.Http;
using Android.Content;
using static SharedForms.Interfaces.FormsHelperMethods;
using Android.Gms.Analytics;
using System.Collections.Generic;
using AndroidX.AppCompat.App;

namespace EvdeRio
{
    public class AddressLocatorFragment : AndroidX.Fragment.App.Fragment
    {
        /// <summary>
        /// Grows a view from its starting layout height toward the full display height, never going
        /// below the starting height.
        /// </summary>
        public class LocatorAnimation : Android.Views.Animations.Animation
        {
            AppCompatActivity activity;
            View view;
            int minHeight;

            public LocatorAnimation(AppCompatActivity activity, View view)
            {
                this.activity = activity;
                this.view = view;
                // Captured at construction, before any frame changes it, and used as the floor for
                // every frame.
                minHeight = view.LayoutParameters.Height;
            }

            protected override void ApplyTransformation(float interpolatedTime, Android.Views.Animations.Transformation t)
            {
                var displaymetrics = new DisplayMetrics();
                activity.WindowManager.DefaultDisplay.GetMetrics(displaymetrics);
                // Display metrics are read on every frame. Example: on a 2000-pixel-tall display
                // at interpolatedTime 0.25 the product is 500, so a view that started at 600 stays
                // at 600; at 1.0 it reaches 2000.
                view.LayoutParameters.Height = System.Math.Max(minHeight, (int)(displaymetrics.HeightPixels * interpolatedTime));
                view.RequestLayout();
            }

            public override void Initialize(int width, int height, int parentWidth, int parentHeight)
            {
                base.Initialize(width, height, parentWidth, parentHeight);
            }

            /// <summary>
            /// Returns true because the animation changes the view's layout height rather than
            /// applying a drawing transform.
            /// </summary>
            public override bool WillChangeBounds()
            {
                return true;
            }
        }

        /// <summary>
        /// Set only by the constructor; when true, OnCreateView expands the form without waiting
        /// for a tap.
        /// </summary>
        bool expanded;
        LinearLayout locatorTeaser, locatorEntry;
        EditText addressField;
        EditText zipField;
        public AddressLocatorFragment(bool expanded = false)
        {
            this.expanded = expanded;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View root = inflater.Inflate(Resource.Layout.address_locator, container, false);

            var expandButton = root.FindViewById<TextView>(Resource.Id.addressLocator_expandButton);
            expandButton.Click += ExpandLocator;

            var closeButton = root.FindViewById<ImageView>(Resource.Id.locatorFrag_closeImage);
            closeButton.Click += (sender, e) =>
            {
                if (!Activity.IsFinishing)
                {
                    // Removes only this fragment, with a fade, and skips the removal when the
                    // activity is already finishing.
                    Activity.SupportFragmentManager.BeginTransaction().SetCustomAnimations(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out).Remove(this).Commit();
                }
            };

            var loginButton = root.FindViewById<TextView>(Resource.Id.locatorTeaser_login);
            loginButton.Click += (a, b) =>
            {
            };

            var checkButton = root.FindViewById<TextView>(Resource.Id.locatorEntry_check);
            checkButton.Click += CheckAvailability;

            locatorTeaser = root.FindViewById<LinearLayout>(Resource.Id.addressLocator_teaser);
            locatorEntry = root.FindViewById<LinearLayout>(Resource.Id.addressLocator_entry);
            addressField = root.FindViewById<EditText>(Resource.Id.locatorEntry_address);
            zipField = root.FindViewById<EditText>(Resource.Id.locatorEntry_zip);

            // Calls the click handler directly; it ignores its sender and event arguments, so
            // nulls are enough.
            if (expanded) ExpandLocator(null, null);

            AnalyticsService.PageView("AddressLocator", "Standard");
            
            return root;
        }

        async void CheckAvailability(object sender, System.EventArgs e)
        {
            // CHECK AVAILBILITY
            HelperMethods.HideKeyboard(Activity);
            // The zip text is geocoded first; a null result or an empty city stops the check here,
            // with a toast from ErrorCheckGeocode.
            CountryCityState addr = await GeocodeService.GetAddressByZip(zipField.Text);
            if (ErrorCheckGeocode(addr))
            {
                // The street comes from the user's text, while city, state and country come from
                // the geocode result.
                var address = new Address()
                {
                    Street1 = addressField.Text,
                    PostalCode = zipField.Text,
                    State = addr.State,
                    City = addr.City,
                    Country = addr.Country
                };

                var response = await AddressService.Instance.CheckAddress(address);
                // Returns if the fragment was detached during the await, because the toasts and
                // transaction below need Activity and Resources.
                if (!IsAdded || Activity == null) return;

                //just sending the normally generate the request instead of EX
                if (response.HasErrors)
                {

                    Toast.MakeText(Activity, Resources.GetString(Resource.String.eligibilityCheck_fail), ToastLength.Short).Show();
                }
                else
                {
                    AddressLocatorSubmitFragment submitFragment;

                    // Home delivery is tested first and also saves the address as an anonymous
                    // address; only if that save succeeds are all three flags true. Pickup or
                    // corporate delivery sets only the third flag, and anything else sets none.
                    if (response.DoesDeliver(ServiceType.HOME))
                    {
                        FdResponse addResponse = await AddressService.Instance.AddAnonAddress(address);
                        // Same detachment guard, needed again after the second await.
                        if (!IsAdded || Activity == null) return;
                        if (addResponse.HasErrors)
                        {

                            Toast.MakeText(Activity, Resources.GetString(Resource.String.eligibilityCheck_fail), ToastLength.Short).Show();
                            return;
                        }
                        else
                        {
                            Toast.MakeText(Activity, "You're good!", ToastLength.Short).Show();
                            submitFragment = new AddressLocatorSubmitFragment(true, true, true);
                        }

                    }
                    else if (response.DoesDeliver(ServiceType.PICKUP) || response.DoesDeliver(ServiceType.CORPORATE))
                    {
                        Toast.MakeText(Activity, "FD Eligible", ToastLength.Short).Show();
                        submitFragment = new AddressLocatorSubmitFragment(false, false, true);
                    }
                    else
                    {
                        Toast.MakeText(Activity, "Not Eligible", ToastLength.Short).Show();
                        submitFragment = new AddressLocatorSubmitFragment(false, false, false);
                    }

                    // Replaces the content of the activity's addressLocator_fragment container,
                    // the same container that ExpandLocator animates.
                    if (!Activity.IsFinishing)
                    {
                        Activity.SupportFragmentManager
                    .BeginTransaction()
                    .Replace(Resource.Id.addressLocator_fragment, submitFragment)
                    .Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Error checks the minimum address necessary for looking up availability.
        /// </summary>
        /// <param name="addr"></param>
        /// <returns><c>true</c>, if geocode address is sufficient, <c>false</c> otherwise.</returns>
        bool ErrorCheckGeocode(CountryCityState addr)
        {
            // City is the only field tested, so state and country may still be empty when this
            // returns true.
            if (addr == null || string.IsNullOrEmpty(addr.City))
            {
                Toast.MakeText(Activity, "Could not locate zipcode.", ToastLength.Short).Show();
                return false;
            }
            return true;
        }

        void ExpandLocator(object sender, System.EventArgs e)
        {
            // resize container view and open the rest of the form within
            var container = Activity.FindViewById<FrameLayout>(Resource.Id.addressLocator_fragment);
            // The animated view is the activity's container, not this fragment's root, so the
            // whole container grows.
            var animation = new LocatorAnimation((AppCompatActivity)Activity, container);
            animation.Duration = 500;
            // The teaser and entry layouts swap only after the 500 ms growth finishes. Focus and
            // an implicit soft-keyboard request then go to the address field.
            animation.AnimationEnd += (a, b) =>
            {
                locatorTeaser.Visibility = ViewStates.Gone;
                locatorEntry.Visibility = ViewStates.Visible;
            addressField.RequestFocus();
                InputMethodManager imm = (InputMethodManager)Context.GetSystemService(Context.InputMethodService);
                imm.ShowSoftInput(addressField, ShowFlags.Implicit);
            };
            container.StartAnimation(animation);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Hides any keyboard opened by ExpandLocator or left over from typing when the view
            // goes away.
            HelperMethods.HideKeyboard(Activity);
        }

    }
}
