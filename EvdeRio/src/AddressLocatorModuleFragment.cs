/*
 * Lets the user choose a delivery address from saved addresses, Google Places suggestions, typed
 * free text or the device's current location, and shows the reservation and timeslot state that
 * goes with it. Typed text goes to UpdateAutoCompleteList; its results come back in OnSuccess or
 * from the cached saved list, and both reach the SuggestAddressAdapter through posts on the
 * main-thread handler. A chosen row goes to OnAddressSelected, which geocodes, matches, checks
 * delivery, and then either adds an anonymous address or calls SetAddress. The location path runs
 * from OnCurrentLocationClicked through the GoogleApiClient connection and the permission checks
 * to one fix that OnLocationChanged reverse-geocodes. Static fields set by newInstance are shared
 * by every instance, and the ORIGIN argument marks the add-to-cart flow, which changes what
 * happens after a choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using Android.Gms.Maps.Model;
using Android.Gms.Tasks;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using Google.Places;
using Microsoft.AppCenter.Analytics;
using Com.Selligent.Sdk;
using Activity = Android.App.Activity;
using Address = BELLERIA.Data.Address;
using Application = Android.App.Application;
using Device = Xamarin.Forms.Device;
using Location = Android.Locations.Location;
using Task = System.Threading.Tasks.Task;

namespace EvdeRio
{
    /// <summary>
    /// Acts as its own GoogleApiClient connection callback, connection-failure listener,
    /// fused-location listener and Places success listener, so every result from those APIs comes
    /// back into this instance.
    /// </summary>
    public class AddressLocatorModuleFragment : AndroidX.Fragment.App.Fragment, GoogleApiClient.IConnectionCallbacks,
        GoogleApiClient.IOnConnectionFailedListener, ILocationListener, IOnSuccessListener
    {
        /// <summary>
        /// Bundle key that stores the AddressLocatorModuleEnum name; OnCreate parses it back with
        /// Enum.Parse, so the stored string must match an enum member.
        /// </summary>
        const string KEY_TYPE = "key_type";
        /// <summary>
        /// Bundle key for the add-to-cart flag. When it is true, a chosen address is followed by
        /// closing the popup and adding the product, and OnDestroyView warns if no address was
        /// entered.
        /// </summary>
        const string ORIGIN = "origin";


        /// <summary>
        /// Passed to PlacesApi.Initialize in OnCreate, and only if the Places API is not yet
        /// initialized in the process.
        /// </summary>
        const string apiKey = "YOUR_PLACES_API_KEY";

        View rootView;
        View popupCloseButton;
        View loginHolder;
        View layoutSeperator;

        AutoCompleteTextView addressEditText;
        LinearLayout timeslotReservationLayout;
        RelativeLayout addressEditTextLayout;

        TextView titleText;
        TextView whereDeliverText;
        TextView currentAddress;
        TextView reservationTimeslot;
        TextView reservationAddress;
        TextView addressLocatorModDescFDR;
        TextView addressLocatorModDesc;
        TextView addressLocatorClearText;
        TextView currentLocationText;
        Button viewTimeslotsButton;
        Button makeReservationButton;
        Button changeAddressButton;
        Button changeReservationButton;
        Button logInButton;
        Button signUpButton;
        ProgressBar addressLocatorProgress;

        /// <summary>
        /// Created in OnActivityCreated. It backs the drop-down for saved addresses and Places
        /// suggestions, and its shouldDisplayPoweredByGoogle flag tells it which of the two sources
        /// the current list came from.
        /// </summary>
        SuggestAddressAdapter adapter;
        Handler handler;
        AddressLocatorHideRunnable hideRunnable;

        /// <summary>
        /// Parsed from the KEY_TYPE argument in OnCreate; SetUIState changes the layout only for
        /// POPUP.
        /// </summary>
        AddressLocatorModuleEnum fragmentType;

        /// <summary>
        /// Holds the latest non-pickup eligible addresses from LoadSavedAddresses;
        /// UpdateAutoCompleteList filters it locally for one- or two-character input.
        /// </summary>
        List<Address> cachedAddresses;
        private IPlacesClient placesClient;
        /// <summary>
        /// One session token is created in OnCreate and sent with every autocomplete request this
        /// fragment makes.
        /// </summary>
        private AutocompleteSessionToken token;
        private GoogleApiClient googleApiClient;
        private GoogleApiClient googlePlacesApiClient;
        private LatLng northeast = new LatLng(43.072332, -70.778796);
        private LatLng southwest = new LatLng(38.454649, -78.003949);
        private Android.Gms.Maps.Model.LatLngBounds googlePlaceSuggestedBounds;

        /// <summary>
        /// Set in OnAttach only when the host context implements IAddressLocatorModule, and cleared
        /// in OnDetach. OnAddressSelected reports an ineligible address through it only when it is
        /// non-null.
        /// </summary>
        IAddressLocatorModule moduleInterface;

        public delegate void OnSelectDeliveryTimeClicked();

        public event OnSelectDeliveryTimeClicked SelectDeliverTimeClicked;

        public delegate void OnChangeDeliveryTimeClicked();

        public event OnChangeDeliveryTimeClicked ChangeDeliveryTimeClicked;

        public delegate void OnHideRequested();

        public event OnHideRequested HideRequested;

        public delegate void OnLoginClicked();

        public event OnLoginClicked LoginClick;

        public delegate void OnSignUpClicked();

        public event OnLoginClicked SignUpClick;

        public delegate void OnAddressSelectedForAddToCart();

        public event OnAddressSelectedForAddToCart AddressSelected;
        /// <summary>
        /// Guards against closing twice. Once any close path sets it, later address-change
        /// notifications and selections no longer call OnBackPressed or toggle the menu helper.
        /// </summary>
        bool closed;

        /// <summary>
        /// These statics are overwritten by every newInstance call, so the last created fragment's
        /// values are the ones every instance sees.
        /// </summary>
        private static AppCompatActivity appCompatActivity;
        private static BaseProductDetailFragment pdPFragment;
        /// <summary>
        /// Read in OnCreateView; when true, the fragment takes part in the options menu and
        /// OnCreateOptionsMenu hides every item. OnDestroyView resets it to false, so it must be
        /// set again before each view creation.
        /// </summary>
        public bool disableMenu;

        /// <summary>
        /// Set by the login and sign-up buttons, so OnDestroyView skips the missing-address alert
        /// when the user left to log in or sign up.
        /// </summary>
        private bool isLoginClicked;

        LinearLayout bottomViewContainer;

        #region Actions

        /// <summary>
        /// Matched in OnRequestPermissionsResult to recognise the fine-location request made by
        /// RequestPermission.
        /// </summary>
        private const int PERMISSION_REQUEST_CODE = 1;

        /// <summary>
        /// Used after an anonymous address is added in the add-to-cart flow, and told to hide its
        /// quick-add section in OnDestroyView.
        /// </summary>
        private static AddToCartProduct addToCartProduct;

        #endregion

        /// <summary>
        /// Stores the module type and the add-to-cart flag in the Arguments bundle, so they survive
        /// fragment recreation. The product page, activity, add-to-cart product and menu helper go
        /// into static fields instead, which a recreated instance does not get back from the
        /// bundle.
        /// </summary>
        public static AddressLocatorModuleFragment newInstance(
            AddressLocatorModuleEnum alme = AddressLocatorModuleEnum.DEFAULT, bool fromAddToCart = false,
            AppCompatActivity appcompatActivity = null, BaseProductDetailFragment pdp = null,
            AddToCartProduct addtocartproduct = null, FDRMenuHelper fDRMenuHelper = null)
        {
            var instance = new AddressLocatorModuleFragment();
            var args = new Bundle();
            args.PutString(KEY_TYPE, alme.ToString());
            args.PutBoolean(ORIGIN, fromAddToCart);
            instance.Arguments = args;
            pdPFragment = pdp;
            appCompatActivity = appcompatActivity;
            addToCartProduct = addtocartproduct;
            FDRMenuHelper = fDRMenuHelper;
            return instance;
        }

        /// <summary>
        /// Set whenever a timeslot button is pressed, before SelectDeliverTimeClicked is raised.
        /// </summary>
        private bool isDeliveryTimeChanged;

        /// <summary>
        /// Used by CloseAddressLocatorPopup to hide the locator; the null-conditional call makes
        /// closing a no-op when newInstance was given no helper.
        /// </summary>
        private static FDRMenuHelper FDRMenuHelper;

        #region Handle life cycle of fragment

        /// <summary>
        /// Cancels any hideRunnable still queued on an existing handler before dropping it, then
        /// returns a new handler on the main looper. Posts from background callbacks therefore run
        /// on the UI thread.
        /// </summary>
        private Handler CreateHandler()
        {
            if (handler != null)
            {
                handler.RemoveCallbacks(hideRunnable);
                handler = null;
            }

            return new Handler(Looper.MainLooper);
        }

        /// <summary>
        /// The cast throws when the host does not implement IAddressLocatorModule; the exception is
        /// swallowed and moduleInterface stays null.
        /// </summary>
        public override void OnAttach(Context context)
        {
            base.OnAttach(context);

            try
            {
                moduleInterface = (IAddressLocatorModule)context;
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// The handler must exist before hideRunnable is built, because the runnable is given this
        /// handler. OnCreate also reads Arguments, so the fragment has to be made through
        /// newInstance or otherwise carry KEY_TYPE.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (handler == null)
            {
                handler = CreateHandler();
            }

            if (hideRunnable == null)
            {
                hideRunnable = new AddressLocatorHideRunnable(handler, this);
            }

            // Enum.Parse throws if KEY_TYPE is missing or holds a name that is not an enum member.
            fragmentType = (AddressLocatorModuleEnum)Enum.Parse(typeof(AddressLocatorModuleEnum),
                Arguments.GetString(KEY_TYPE));
            // These subscriptions on the singleton services are removed in OnDestroy. Until then,
            // the services keep this fragment reachable and call it on every address or timeslot
            // change.
            AddressService.Instance.CurrentAddressChanged += AddressServiceCurrentAddressChanged;
            TimeSlotService.Instance.CurrentTimeSlotChanged += OnCurrentTimeSlotChanged;

            CreateGoogleApiBuilder();

            // Places may be initialized only once per process, so later fragments reuse the
            // existing initialization and key.
            if (!PlacesApi.IsInitialized)
            {
                PlacesApi.Initialize(Activity, apiKey);
            }

            // The token and client are created here, before any text change can call
            // UpdateAutoCompleteList.
            token = AutocompleteSessionToken.NewInstance();
            placesClient = PlacesApi.CreateClient(Activity);
        }


        public override void OnStop()
        {
            base.OnStop();
            if (googlePlacesApiClient != null)
            {
                googlePlacesApiClient.Disconnect();
            }
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// OnCreateView has already run at this point, so addressEditText is normally set. The
        /// adapter and text-field handlers are attached once per created activity.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            if (addressEditText != null)
            {
                adapter = new SuggestAddressAdapter(Activity);
                addressEditText.Adapter = adapter;
                addressEditText.ShowSoftInputOnFocus = true;

                addressEditText.ItemClick += OnAddressItemClick;
                addressEditText.AfterTextChanged += OnAfterTextChanged;
                addressEditText.EditorAction += OnAddressEditorAction;
                addressEditText.FocusChange += OnAddressEditFocusChange;
                addressEditText.Click += OnAddressEditTextClick;
                rootView?.AnnounceForAccessibility("Showing Address Locator");
            }
        }

        /// <summary>
        /// Finds every view and wires button handlers, then applies three layout passes in order.
        /// SetUIState runs last, so for POPUP it overrides the timeslot button visibility set just
        /// before.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflate the layout for this fragment
            rootView = inflater.Inflate(Resource.Layout.layout_address_locator, container, false);

            addressLocatorProgress = (ProgressBar)rootView.FindViewById(Resource.Id.address_progress);
            popupCloseButton = rootView.FindViewById<View>(Resource.Id.address_locator_popup_close_button);
            titleText = rootView.FindViewById<TextView>(Resource.Id.address_locator_title);
            addressLocatorModDesc = rootView.FindViewById<TextView>(Resource.Id.address_locator_mod_desc);
            addressLocatorModDescFDR = rootView.FindViewById<TextView>(Resource.Id.address_locator_mod_desc_FDR);
            whereDeliverText = rootView.FindViewById<TextView>(Resource.Id.address_locator_where_deliver);
            currentLocationText = rootView.FindViewById<TextView>(Resource.Id.getCurrentLocation);
            addressEditTextLayout = rootView.FindViewById<RelativeLayout>(Resource.Id.address_locator_edit_text_layout);
            addressEditText = rootView.FindViewById<AutoCompleteTextView>(Resource.Id.autocompleteAddress);
            addressLocatorClearText = (TextView)rootView.FindViewById(Resource.Id.address_locator_clear_text);
            currentAddress = rootView.FindViewById<TextView>(Resource.Id.address_locator_current_address);
            changeAddressButton = rootView.FindViewById<Button>(Resource.Id.change_address_button);

            timeslotReservationLayout = rootView.FindViewById<LinearLayout>(Resource.Id.address_locator_layout);
            reservationTimeslot = rootView.FindViewById<TextView>(Resource.Id.timeslot_text);
            reservationAddress = rootView.FindViewById<TextView>(Resource.Id.address_text);
            changeReservationButton = rootView.FindViewById<Button>(Resource.Id.change_reservation_button);

            viewTimeslotsButton = rootView.FindViewById<Button>(Resource.Id.view_timeslots_button);
            makeReservationButton = rootView.FindViewById<Button>(Resource.Id.make_reservation_button);

            loginHolder = rootView.FindViewById(Resource.Id.address_locator_login_holder);
            signUpButton = loginHolder.FindViewById<Button>(Resource.Id.address_locator_signup_button);
            logInButton = loginHolder.FindViewById<Button>(Resource.Id.address_locator_login_button);

            // On tablets, both timeslot buttons are sized to half the screen width in pixels; for
            // example, a 1600-pixel-wide display gives 800 pixels each.
            if (Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet)
            {
                var displayMetrics = new DisplayMetrics();
                Activity.Window.WindowManager.DefaultDisplay.GetMetrics(displayMetrics);
                viewTimeslotsButton.LayoutParameters.Width = makeReservationButton.LayoutParameters.Width =
                    displayMetrics.WidthPixels / 2;
            }

            layoutSeperator = rootView.FindViewById<View>(Resource.Id.address_locator_layout_seperator);
            currentLocationText.Click += OnCurrentLocationClicked;
            addressLocatorClearText.Click += ChangeAddressClicked;
            changeAddressButton.Click += ChangeAddressClicked;
            changeReservationButton.Click += OnSelectDeliverTimeButtonClicked;

            viewTimeslotsButton.Click += OnSelectDeliverTimeButtonClicked;
            makeReservationButton.Click += OnMakeReservationButtonClicked;
            signUpButton.Click += OnClickSignUp;
            logInButton.Click += OnClickedLogin;
            // The root consumes every touch on itself, which also cancels the hide timer and
            // closes the keyboard.
            rootView.Touch += OnRootViewTouch;

            // These read the current address, reservation, express context and login state from
            // the services once, when the view is created; later changes update the view only
            // through the change handlers.
            SetupAddressSelectionLayout();
            SetupTimeslotReservationLayout();
            SetUIState();


            // When set, the fragment joins the options menu so that OnCreateOptionsMenu can hide
            // the host's items.
            if (disableMenu)
            {
                HasOptionsMenu = true;
            }

            return rootView;
        }

        /// <summary>
        /// LoginClick is invoked without a null check, so a handler must be attached before the
        /// button can be pressed.
        /// </summary>
        private void OnClickedLogin(Object sender, EventArgs e)
        {
            LoginClick.Invoke();
            isLoginClicked = true;
        }

        /// <summary>
        /// Raises SignUpClick, which has the login delegate type; it also requires a subscriber and
        /// marks the login flow so that OnDestroyView skips its alert.
        /// </summary>
        private void OnClickSignUp(Object sender, EventArgs e)
        {
            SignUpClick.Invoke();
            isLoginClicked = true;
        }

        /// <summary>
        /// With a current address, the screen shows it as read-only text with a change button and
        /// enables the timeslot buttons. Without one, it shows the search field and
        /// current-location link and disables them.
        /// </summary>
        private void SetupAddressSelectionLayout()
        {
            if (BELLERIA.Data.AddressService.Instance.CurrentAddress != null)
            {
                addressEditTextLayout.Visibility = ViewStates.Gone;
                currentLocationText.Visibility = ViewStates.Gone;
                currentAddress.Visibility = ViewStates.Visible;
                changeAddressButton.Visibility = ViewStates.Visible;

                currentAddress.Text = BELLERIA.Data.AddressService.Instance.CurrentAddress?.ToLongAddressString();

                SetButtonStatus(true);
            }
            else
            {
                addressEditTextLayout.Visibility = ViewStates.Visible;
                currentLocationText.Visibility = ViewStates.Visible;
                currentAddress.Visibility = ViewStates.Gone;
                changeAddressButton.Visibility = ViewStates.Gone;

                SetButtonStatus(false);
            }
        }

        /// <summary>
        /// Three states: the express context hides all reservation UI; an existing reservation
        /// shows its slot and address; otherwise a chef-table account sees the make-reservation
        /// button and every other account sees view-timeslots.
        /// </summary>
        private void SetupTimeslotReservationLayout()
        {
            // The express check comes first, so an existing reservation is never shown while
            // express is enabled.
            if (BELLERIA.Data.ExpressService.Instance.ExpressContextEnabled)
            {
                viewTimeslotsButton.Visibility = makeReservationButton.Visibility = ViewStates.Gone;
                timeslotReservationLayout.Visibility = ViewStates.Gone;
                layoutSeperator.Visibility = ViewStates.Gone;
            }
            else
            {
                // The timeslot text is upper-cased; the null-conditional leaves the text null if
                // the service returns no display value.
                if (BELLERIA.Data.TimeSlotService.Instance.ReservationDetail != null)
                {
                    viewTimeslotsButton.Visibility = makeReservationButton.Visibility = ViewStates.Gone;
                    timeslotReservationLayout.Visibility = ViewStates.Visible;
                    reservationTimeslot.Text = BELLERIA.Data.TimeSlotService.Instance.DisplayValueForCTCustomer()?.ToUpper();
                    reservationAddress.Text = BELLERIA.Data.AddressService.Instance.DisplayAddressForCTCustomer();
                }
                else
                {
                    timeslotReservationLayout.Visibility = ViewStates.Gone;
                    viewTimeslotsButton.Visibility = AccountService.Instance.ChefTable ? ViewStates.Gone : ViewStates.Visible;
                    makeReservationButton.Visibility = AccountService.Instance.ChefTable ? ViewStates.Visible : ViewStates.Gone;
                }
            }
        }
        /// <summary>
        /// Switches back to search mode. It clears the text, opens the drop-down, reloads saved
        /// addresses and disables the timeslot buttons until a new address is chosen.
        /// </summary>
        private void ChangeAddressClicked(object sender, EventArgs e)
        {
            addressEditTextLayout.Visibility = ViewStates.Visible;
            currentLocationText.Visibility = ViewStates.Visible;
            currentAddress.Visibility = ViewStates.Gone;
            changeAddressButton.Visibility = ViewStates.Gone;
            addressEditText.Text = "";
            addressEditText.ShowDropDown();
            LoadSavedAddresses();
            SetButtonStatus(false);
        }

        /// <summary>
        /// Applies only to POPUP: the view fills its parent, shows the title and description, hides
        /// the timeslot buttons, and shows login and sign-up only to logged-out users.
        /// </summary>
        private void SetUIState()
        {
            if (AddressLocatorModuleEnum.POPUP.Equals(fragmentType))
            {
                rootView.LayoutParameters.Height = ViewGroup.LayoutParams.MatchParent;
                popupCloseButton.Visibility = ViewStates.Gone;
                titleText.Visibility = ViewStates.Visible;
                addressLocatorModDescFDR.Visibility = ViewStates.Visible;
                viewTimeslotsButton.Visibility = makeReservationButton.Visibility = ViewStates.Gone;
                loginHolder.Visibility = BELLERIA.Data.AccountService.Instance.IsLoggedIn ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        /// <summary>
        /// Public entry that raises HideRequested, for example from the hide runnable built in
        /// OnCreate; it is a no-op when no one subscribes.
        /// </summary>
        public void InvokeHideRequested()
        {
            HideRequested?.Invoke();
        }

        /// <summary>
        /// Tapping the field disables the timeslot buttons and refreshes the saved-address
        /// drop-down, as focusing it does.
        /// </summary>
        void OnAddressEditTextClick(object sender, EventArgs e)
        {
            SetButtonStatus(false);
            addressEditText.ShowDropDown();
            LoadSavedAddresses();
        }


        /// <summary>
        /// On gaining focus, this opens the drop-down and loads saved addresses, but only while the
        /// host activity exists and is not finishing. Any exception is logged instead of being
        /// thrown from the async void handler.
        /// </summary>
        async void OnAddressEditFocusChange(object sender, View.FocusChangeEventArgs e)
        {
            try
            {
                if (e.HasFocus)
                {
                    if (Activity != null)
                    {
                        if (!Activity.IsFinishing)
                        {
                            if (addressEditText != null)
                            {
                                // When the OS version string is exactly "11", it waits one second
                                // before opening the drop-down; the drop-down is then opened on
                                // the main thread, because the await may resume elsewhere.
                                if (Xamarin.Essentials.DeviceInfo.VersionString == "11")
                                {
                                    await Task.Delay(TimeSpan.FromSeconds(1));
                                }

                                MainThreadHelper.InvokeOnMainThreadIfRequired(() => { addressEditText.ShowDropDown(); });
                            }

                            LoadSavedAddresses();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                InsightsHelper.Warn(exception);
            }
        }

        /// <summary>
        /// The keyboard's Done action treats the typed text as a free-form address and geocodes it.
        /// </summary>
        void OnAddressEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Done)
            {
                FreeFormAddress();
            }
        }

        /// <summary>
        /// Shows the reservation notice and raises SelectDeliverTimeClicked only when the alert
        /// returns "OK"; any other button leaves the state unchanged.
        /// </summary>
        async void OnMakeReservationButtonClicked(object sender, EventArgs e)
        {
            HelperMethods.HideKeyboard(Activity);
            if ((await AlertHelperAndroid.ShowCenterAlignedAlert("",
                "Service Alert: Reservations will expire as early as 5pm two days prior to the delivery date. Please note that all reservations are now set to weekly (recurring), but you must place an order each week to hold a timeslot. Customer service agents do not have access to timeslots beyond what is shown here.")
                    .ClickedButtonTask) == "OK")
            {
                isDeliveryTimeChanged = true;
                SelectDeliverTimeClicked?.Invoke();
            }
        }

        /// <summary>
        /// Used by both the view-timeslots and change-reservation buttons.
        /// </summary>
        void OnSelectDeliverTimeButtonClicked(object sender, EventArgs e)
        {
            HelperMethods.HideKeyboard(Activity);
            isDeliveryTimeChanged = true;
            SelectDeliverTimeClicked?.Invoke();
        }

        /// <summary>
        /// Setting Handled marks the touch as consumed, so the root does not pass it on.
        /// </summary>
        void OnRootViewTouch(object sender, View.TouchEventArgs e)
        {
            e.Handled = true;
            RemoveHideTimer();
            HelperMethods.HideKeyboard(Activity);
        }

        /// <summary>
        /// When the express context is on, taps on rows that are not express-eligible are ignored
        /// and the drop-down stays open.
        /// </summary>
        void OnAddressItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (!adapter.GetAddressAtPos(e.Position).ExpressEligible && ExpressService.Instance.ExpressContextEnabled)
            {
                return;
            }

            addressEditText.DismissDropDown();
            OnAddressSelected(adapter.GetAddressAtPos(e.Position));
        }

        /// <summary>
        /// The clear link is shown only while there is text. Every text change, including one made
        /// in code while this handler is attached, starts a new suggestion lookup.
        /// </summary>
        void OnAfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            if (addressEditText.Text == "")
            {
                addressLocatorClearText.Visibility = ViewStates.Gone;
            }
            else
            {
                addressLocatorClearText.Visibility = ViewStates.Visible;
            }

            UpdateAutoCompleteList();
        }

        /// <summary>
        /// Runs on the service's notification and posts the work to the main-thread handler,
        /// because it touches views. The field text is replaced with the handler detached, so it
        /// does not start an autocomplete query.
        /// </summary>
        void AddressServiceCurrentAddressChanged()
        {
            handler.Post(() =>
            {
                if (addressEditText != null)
                {
                    addressEditText.AfterTextChanged -= OnAfterTextChanged;
                    addressEditText.Text = BELLERIA.Data.AddressService.Instance.CurrentAddress?.ToLongAddressString();
                    addressEditText.AfterTextChanged += OnAfterTextChanged;
                }

                // Outside the add-to-cart flow, a new address refreshes the layout and closes the
                // locator. In the add-to-cart flow, the popup is closed by a back press only for
                // an unverified user or address, and only if the tagged "AddressLocator" fragment
                // is of this type and not yet closed.
                if (BELLERIA.Data.AddressService.Instance.CurrentAddress != null && !Arguments.GetBoolean(ORIGIN))
                {
                    SetupAddressSelectionLayout();
                    CloseAddressLocatorPopup();
                }
                else if (BELLERIA.Data.AddressService.Instance.CurrentAddress != null && AccountService.Instance.IsUnverifiedUserOrAddress)
                {
                    if (Activity != null)
                    {
                        if (!Activity.IsFinishing)
                        {
                            var popupFragment = Activity.SupportFragmentManager?.FindFragmentByTag("AddressLocator");
                            if (popupFragment != null
                                && popupFragment.GetType() == typeof(AddressLocatorModuleFragment)
                                && !closed)
                            {
                                Activity.OnBackPressed();
                                closed = true;
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Closes through the menu helper at most once, and only while the activity is alive.
        /// </summary>
        void CloseAddressLocatorPopup()
        {
            if (Activity != null)
            {
                if (!Activity.IsFinishing)
                {
                    if (!closed)
                    {
                        FDRMenuHelper?.ToggleAddressLocatorDisplay(false);
                        closed = true;
                    }
                }
            }
        }

        

        /// <summary>
        /// If both the GPS and network providers are off, it shows an alert and stops. Otherwise it
        /// connects the client, whose OnConnected callback continues to the permission check, or,
        /// if already connected, goes straight to it.
        /// </summary>
        private void OnCurrentLocationClicked(object sender, EventArgs e)
        {
            var manager = (LocationManager)Activity.GetSystemService(Context.LocationService);
            if (!manager.IsProviderEnabled(LocationManager.GpsProvider) &&
                !manager.IsProviderEnabled(LocationManager.NetworkProvider))
            {
                FdAlertHelper.ShowResponseAlert(new FdResponse()
                {
                    ErrorString =
                        "We're trying to find you, but your location services are turned off. Get back on the grid by going to Settings\n1. Tapping Location\n2. and set Location Services to On."
                });
            }
            else
            {
                // Rebuilds the client if needed, because the connection steps below need a
                // non-null googleApiClient.
                if (googleApiClient == null)
                    CreateGoogleApiBuilder();
                if (!googleApiClient.IsConnected)
                {
                    googleApiClient.Connect();
                }
                else
                {
                    GetLocationPermission();
                }
            }
        }

        /// <summary>
        /// A timeslot change only hides the keyboard.
        /// </summary>
        void OnCurrentTimeSlotChanged()
        {
            HelperMethods.HideKeyboard(Activity);
        }

        /// <summary>
        /// Picks a source by text length. More than two characters, for example "Mai", queries
        /// Google Places; empty text reloads saved addresses; one or two characters, for example
        /// "Ma", filter the cached saved addresses by a case-insensitive substring match on their
        /// long form.
        /// </summary>
        private void UpdateAutoCompleteList()
        {
            // The result comes back through OnSuccess; binding the listener to the activity stops
            // delivery after that activity is stopped.
            if (addressEditText.Text.Length > 2)
            {
                // Use the builder to create a FindAutocompletePredictionsRequest.
                FindAutocompletePredictionsRequest request = FindAutocompletePredictionsRequest.InvokeBuilder()
                    .SetSessionToken(token)
                    .SetQuery(addressEditText.Text)
                    .Build();
                placesClient.FindAutocompletePredictions(request).AddOnSuccessListener(Activity, this);
            }
            else if (string.IsNullOrEmpty(addressEditText.Text))
            {
                LoadSavedAddresses();
            }
            else
            {
                // Before LoadSavedAddresses has filled the cache, one- or two-character input
                // changes nothing.
                if (cachedAddresses != null)
                {
                    List<Address> newFilteredList = cachedAddresses.Where(a => a.ToLongAddressString().ToLowerInvariant().Contains(addressEditText.Text.ToLowerInvariant())).ToList();
                    UpdateAddressList(newFilteredList);
                }
            }
        }

        /// <summary>
        /// Splits each prediction's full text on commas into street, city and state. For example,
        /// "12 Main St, Springfield, IL, USA" gives "12 Main St", " Springfield" and " IL", with
        /// the leading spaces kept and any later parts dropped.
        /// </summary>
        public void OnSuccess(Java.Lang.Object result)
        {
            var addressList = new List<SuggestAddress>();
            foreach (AutocompletePrediction autocompletePrediction in
                ((FindAutocompletePredictionsResponse)result).AutocompletePredictions)
            {
                var suggestAddress = new SuggestAddress();
                // Passing null asks for the full text without highlight spans; it is then turned
                // into a plain string.
                string placesSuggested = ((SpannableStringInternal)autocompletePrediction.GetFullText(null)).ToString();
                var suggestedAddress = placesSuggested.Split(',');
                if (suggestedAddress.Count() > 0)
                {
                    suggestAddress.Street1 = suggestedAddress[0];
                }
                if (suggestedAddress.Count() > 1)
                {
                    suggestAddress.City = suggestedAddress[1];
                }
                if (suggestedAddress.Count() > 2)
                {
                    suggestAddress.State = suggestedAddress[2];
                }
                addressList.Add(suggestAddress);
                Console.WriteLine(autocompletePrediction.GetFullText(null));
            }

            // An empty prediction list leaves the previous drop-down contents in place.
            if (handler != null && addressList != null && addressList.Count > 0)
            {
                // Each suggestion is copied into a new SuggestAddress whose Street1 comes from
                // Street_line, and the list is typed as plain Address items for the adapter.
                List<Address> placesAddressList = addressList.Select(s => new SuggestAddress
                {
                    Street1 = s.Street_line,
                    City = s.City,
                    State = s.State,
                }).ToList<Address>();
                List<Address> changedList = placesAddressList as List<Address>;
                adapter.shouldDisplayPoweredByGoogle = true;

                // The adapter flag is set before the post, so the Places attribution state matches
                // the list being shown.
                handler.Post(() => { adapter.updateAddressList(changedList); });
            }
        }

        /// <summary>
        /// Used for saved-address lists; it clears the Places attribution flag and swaps the
        /// adapter data on the main thread.
        /// </summary>
        private void UpdateAddressList(List<Address> newList)
        {
            adapter.shouldDisplayPoweredByGoogle = false;
            handler.Post(() => { adapter.updateAddressList(newList); });
        }

        /// <summary>
        /// Takes the cached list from AddressService, keeps only eligible addresses that are not
        /// pickup locations, stores them for local filtering and shows them. Failures are logged
        /// and the current list stays.
        /// </summary>
        private async void LoadSavedAddresses()
        {
            try
            {
                AddressListResponse response = await AddressService.Instance.ListAddressesCached();

                if (response != null)
                {
                    List<Address> eligibleAddresses = response.EligibleAddresses.Where(a => !a.IsPickup).ToList();
                    cachedAddresses = eligibleAddresses;
                    UpdateAddressList(cachedAddresses);
                }
            }
            catch (Exception e)
            {
                InsightsHelper.Warn(e);
            }
        }

        /// <summary>
        /// Builds, but does not connect, a location-services client that reports back to this
        /// fragment's connection callbacks.
        /// </summary>
        private void CreateGoogleApiBuilder()
        {
            googleApiClient =
                new GoogleApiClient.Builder(Activity)
                    .AddApi(LocationServices.API)
                    .AddConnectionCallbacks(this)
                    .AddOnConnectionFailedListener(this)
                    .Build();
        }

        /// <summary>
        /// Handles a chosen address. An address without an Id is given a postal code by geocoding
        /// if it lacks one, then matched against existing addresses. With no match, the address is
        /// checked for delivery and then added as an anonymous address. An address with an Id is
        /// sent to SetAddress, and its age-check and plant-switch results are handled afterwards.
        /// </summary>
        async void OnAddressSelected(Address selectedAddress)
        {
            addressLocatorProgress.Visibility = ViewStates.Visible;
            SetButtonStatus(false);
            // Gives UnavailableItemFragment the current activity before any address change can
            // affect item availability.
            UnavailableItemFragment.activity = Activity;
            
            // A NoAddress returns here, before any service call.
            if (selectedAddress is NoAddress)
            {
                return;
            }

            // A null Id marks an address that is not yet known to the account, such as a Places
            // suggestion or a free-text geocode result.
            if (selectedAddress.Id == null)
            {
                // The delivery check needs a postal code, so one is filled in by geocoding first.
                // On error, it alerts and stops.
                if (selectedAddress.PostalCode == null)
                {
                    FdResponse response = await GeocodeService.UpdateZipcode(selectedAddress);
                    if (response.HasErrors)
                    {
                        FdAlertHelper.ShowResponseAlert(response);
                        addressLocatorProgress.Visibility = ViewStates.Gone;
                        return;
                    }
                }

                // A match replaces the selection with the stored address, which then continues to
                // the Id check and SetAddress below.
                Address existingAddress = await AddressService.Instance.GetExistingAddress(selectedAddress);

                if (existingAddress != null)
                {
                    addressLocatorProgress.Visibility = ViewStates.Gone;
                    selectedAddress = existingAddress;
                    SetButtonStatus(true);
                }
                else
                {
                    // CheckAddress runs only for new addresses; DoesDeliver is asked about the
                    // service type of the current business platform.
                    AddressCheckResponse checkAddress = await AddressService.Instance.CheckAddress(selectedAddress);
                    if (!checkAddress.DoesDeliver(BusinessPlatform.ToServiceType(BusinessPlatform.PlatformType)))
                    {
                        // The rejected address stays in the field, with the change handler
                        // detached so no new lookup starts.
                        if (addressEditText != null)
                        {
                            addressEditText.AfterTextChanged -= OnAfterTextChanged;
                            addressEditText.Text = selectedAddress.ToLongAddressString();
                            addressEditText.AfterTextChanged += OnAfterTextChanged;
                        }

                        // Only with a host module interface does the code remove the locator popup
                        // with the bottom-view animations and then report the ineligible address.
                        // It passes whether home delivery is available and the postal code.
                        if (moduleInterface != null)
                        {
                            SetButtonStatus(false);
                            addressLocatorProgress.Visibility = ViewStates.Gone;
                            // Check if AddressLocator is open before trying to close it
                            var popupFragment = Activity?.SupportFragmentManager?.FindFragmentByTag("AddressLocator");
                            if (popupFragment != null
                                && popupFragment.GetType() == typeof(AddressLocatorModuleFragment)
                                    && !Activity.IsFinishing)
                            {
                                Activity.SupportFragmentManager.BeginTransaction()
                                    .SetCustomAnimations(Resource.Animation.round_bottom_view_show,
                                        Resource.Animation.round_bottom_view_hide,
                                        Resource.Animation.round_bottom_view_show,
                                        Resource.Animation.round_bottom_view_hide)
                                    .Remove(popupFragment)
                                    .Commit();
                            }
                            moduleInterface.OnRequestedShowAddressIneligible(
                                checkAddress.DoesDeliver(ServiceType.HOME), selectedAddress.PostalCode);
                        }

                        return;
                    }

                    // A new deliverable address is added as an anonymous address, and this branch
                    // returns after that without calling SetAddress.
                    AddAnonymousAddressResponse response = await AddressService.Instance.AddAnonAddress(selectedAddress);
                    addressLocatorProgress.Visibility = ViewStates.Gone;
                    if (response.HasErrors)
                    {
                        FdAlertHelper.ShowResponseAlert(response);
                        return;
                    }

                    // In the add-to-cart flow, it closes the popup once, then resumes the add. The
                    // product page is used first, then the list product view holder with the
                    // add-to-cart product, and otherwise the AddressSelected event is raised.
                    if (Arguments.GetBoolean(ORIGIN))
                    {
                        var popupFragment = Activity?.SupportFragmentManager?.FindFragmentByTag("AddressLocator");
                        if (popupFragment != null
                            && popupFragment.GetType() == typeof(AddressLocatorModuleFragment) && !closed)
                        {
                            Activity.OnBackPressed();
                            closed = true;
                        }

                        if (pdPFragment != null)
                        {
                            pdPFragment.AddToCart(null, EventArgs.Empty);
                        }
                        else if (CartHelper.ProductViewHolder != null && CartHelper.convertView != null
                                                                      && appCompatActivity != null)
                        {
                            if (addToCartProduct != null)
                            {
                                addToCartProduct.ShowAddToCart(CartHelper.ProductViewHolder, CartHelper.convertView);
                            }
                        }
                        else
                        {
                            AddressSelected?.Invoke();
                        }
                    }

                    return;
                }
            }

            // Reached for an address that arrived with an Id, or for a stored match; a match that
            // still has no Id stops here with an alert.
            if (selectedAddress.Id == null)
            {
                addressLocatorProgress.Visibility = ViewStates.Gone;
                AlertHelper.ShowAlert("Can't Set Address! Please try again.");
                return;
            }

            // The progress bar is hidden once SetAddress returns, before the response is examined.
            var setAddressResponse = await AddressService.Instance.SetAddress(selectedAddress);
            addressLocatorProgress.Visibility = ViewStates.Gone;

            // A plant-switch message containing the product-availability text opens the
            // delivery-area overlay on the current registered activity.
            if (setAddressResponse.Address != null && !string.IsNullOrEmpty(setAddressResponse.Address.PlantSwitchMessage) && setAddressResponse.Address.PlantSwitchMessage.Contains("Changing delivery address may have affected product availability."))
            {
                DeliveryAreaChangeOverlay deliveryAreaChangeOverlay = new DeliveryAreaChangeOverlay();
                deliveryAreaChangeOverlay.Show(((FragmentActivity)RegisterActivity.CurrentActivity).SupportFragmentManager, "DeliveryAreaChangeOverlay");
            }

            // An age-verification error opens the alcohol dialog, and its completion refreshes the
            // cart fragment if one is tagged "CartFragment". Other errors are shown unless they
            // are the availability notice or the express context is enabled.
            if (setAddressResponse.HasAgeVerificationError)
            {
                var alcoholAgeVal = new AlcoholFragment(AlcoholMode.AgeVerify, RegisterActivity.CurrentActivity);
                alcoholAgeVal.alcoholActionComplete += (retry) =>
                {
                    var fragment =
                        ((FragmentActivity)RegisterActivity.CurrentActivity).SupportFragmentManager
                            .FindFragmentByTag("CartFragment");
                    if (fragment != null && typeof(BaseCartFragment).IsInstanceOfType(fragment))
                    {
                        ((BaseCartFragment)fragment).UpdateCart();
                    }
                };
                alcoholAgeVal.ShowsDialog = true;
                alcoholAgeVal.Show(((FragmentActivity)RegisterActivity.CurrentActivity).SupportFragmentManager,
                    "alcoholFragment");
            }
            else if (setAddressResponse.HasErrors && !setAddressResponse.ErrorString.Contains("Changing delivery address may have affected product availability.") && !BELLERIA.Data.ExpressService.Instance.ExpressContextEnabled)
            {
                FdAlertHelper.ShowResponseAlert(setAddressResponse);
            }
        }

        /// <summary>
        /// Enables or disables both timeslot buttons together and sets their text colour to white
        /// when enabled and to a fixed colour when disabled.
        /// </summary>
        private void SetButtonStatus(bool isEnable)
        {
            viewTimeslotsButton.Enabled = viewTimeslotsButton.Clickable = isEnable;
            makeReservationButton.Enabled = viewTimeslotsButton.Clickable = isEnable;
            viewTimeslotsButton.SetTextColor(isEnable ? Android.Graphics.Color.White : Android.Graphics.Color.ParseColor("#858585"));
            makeReservationButton.SetTextColor(isEnable ? Android.Graphics.Color.White : Android.Graphics.Color.ParseColor("#858585"));
        }

        /// <summary>
        /// Empty text does nothing. Otherwise the text is geocoded with the progress bar shown; an
        /// invalid result shows an alert and disables the buttons, and a valid one continues
        /// through OnAddressSelected.
        /// </summary>
        private async void FreeFormAddress()
        {
            if (string.IsNullOrEmpty(addressEditText.Text))
            {
                return;
            }

            HelperMethods.HideKeyboard(Activity);
            addressLocatorProgress.Visibility = ViewStates.Visible;
            Address newAddress = await GeocodeService.FreeformAddress(addressEditText.Text);
            addressLocatorProgress.Visibility = ViewStates.Gone;

            if (newAddress is NoAddress)
            {
                AlertHelper.ShowAlert("Sorry, that's not a valid address.");
                SetButtonStatus(false);
                return;
            }

            OnAddressSelected(newAddress);
        }

        /// <summary>
        /// Cancels any pending hideRunnable posted on the handler; it does nothing once OnDestroy
        /// has cleared the handler.
        /// </summary>
        public void RemoveHideTimer()
        {
            if (handler != null)
            {
                handler.RemoveCallbacks(hideRunnable);
            }
        }

        /// <summary>
        /// In the add-to-cart flow, leaving with an empty field warns that an address is needed,
        /// unless the user went to log in or sign up.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();

            if (string.IsNullOrEmpty(addressEditText.Text)
                && Arguments.GetBoolean(ORIGIN)
                && !isLoginClicked)
            {
                AlertHelper.ShowAlert("We need an address before we can add this to your bag.");
            }

            // Hides the quick-add section of the product that opened this flow, even when an
            // address was chosen.
            if (addToCartProduct != null)
            {
                addToCartProduct.ShowHideQuickAddSection(false);
            }

            if (rootView != null)
            {
                rootView.Touch -= OnRootViewTouch;
                rootView = null;
            }

            // The flag is reset here, so the menu is hidden only for a view created after it was
            // set again.
            disableMenu = false;
            HelperMethods.HideKeyboard(Activity);
        }

        /// <summary>
        /// Drops the host interface, so later async results skip the ineligible-address report.
        /// </summary>
        public override void OnDetach()
        {
            base.OnDetach();
            moduleInterface = null;
        }

        /// <summary>
        /// Removes the service subscriptions made in OnCreate, so the singletons stop calling this
        /// fragment. Clearing the handler turns RemoveHideTimer into a no-op.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            handler = null;
            BELLERIA.Data.AddressService.Instance.CurrentAddressChanged -= AddressServiceCurrentAddressChanged;
            BELLERIA.Data.TimeSlotService.Instance.CurrentTimeSlotChanged -= OnCurrentTimeSlotChanged;
            HelperMethods.HideKeyboard(Activity);
        }

        #endregion

        #region Location

        /// <summary>
        /// Asks for high-accuracy updates every 1000 ms and at most every 500 ms; OnLocationChanged
        /// removes the updates after the first fix, so in practice one reading is used.
        /// </summary>
        private static LocationRequest CreateLocationRequest()
        {
            var locationReuest = new LocationRequest();
            locationReuest.SetInterval(1000);
            locationReuest.SetFastestInterval(500);
            locationReuest.SetPriority(LocationRequest.PriorityHighAccuracy);

            return locationReuest;
        }

        /// <summary>
        /// Starts location updates if fine location is already granted; otherwise it goes through
        /// the permission request, whose result is handled in OnRequestPermissionsResult.
        /// </summary>
        public void GetLocationPermission()
        {
            if (CheckPermission())
            {
                var locationRequest = CreateLocationRequest();
                LocationServices.FusedLocationApi.RequestLocationUpdates(googleApiClient, locationRequest, this);
            }
            else
            {
                RequestPermission();
            }
        }

        /// <summary>
        /// Returns false when the fragment has no activity or the activity is finishing, so no
        /// permission check or request is made then.
        /// </summary>
        public bool CheckPermission()
        {
            if (Activity != null)
            {
                if (!Activity.IsFinishing)
                {
                    if (AndroidX.Core.Content.ContextCompat.CheckSelfPermission(Activity,
                        Android.Manifest.Permission.AccessFineLocation) == Permission.Granted)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// If the user has denied the permission before, it explains why and asks again only after
        /// "OK"; on a first request, it asks directly. Either way the answer arrives in
        /// OnRequestPermissionsResult.
        /// </summary>
        private async void RequestPermission()
        {
            if (AndroidX.Core.App.ActivityCompat.ShouldShowRequestPermissionRationale(Activity,
                Android.Manifest.Permission.AccessFineLocation))
            {
                //Event activated When the user denies persmission and you might need to explain why we need the location
                //service
                if ((await AlertHelper.ShowAlert("Location access is required to get current location.")
                    .ClickedButtonTask) == "OK")
                    RequestPermissions(new string[] { Android.Manifest.Permission.AccessFineLocation }, PERMISSION_REQUEST_CODE);
                //Requesting permission to the users
            }
            else
            {
                //The event activates when is the first time asking for permission
                //Requesting permission to the users
                RequestPermissions(new string[] { Android.Manifest.Permission.AccessFineLocation }, PERMISSION_REQUEST_CODE);
            }
        }

        /// <summary>
        /// Only the location request code is handled; a grant starts the same updates as
        /// GetLocationPermission, and a denial shows a short toast.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions,
            [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            switch (requestCode)
            {
                case PERMISSION_REQUEST_CODE:
                    // An empty result array, which is possible when the request is interrupted, is
                    // treated as a denial.
                    if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
                    {
                        var locationRequest = CreateLocationRequest();

                        LocationServices.FusedLocationApi.RequestLocationUpdates(googleApiClient, locationRequest,
                            (ILocationListener)this);
                    }
                    else
                    {
                        Toast.MakeText(Activity, "Location permission is denied.", ToastLength.Short).Show();
                    }

                    break;
            }
        }

        #endregion

        #region Implemented Methods

        /// <summary>
        /// The connection started from OnCurrentLocationClicked continues here with the permission
        /// check and location request.
        /// </summary>
        public void OnConnected(Bundle connectionHint)
        {
            GetLocationPermission();
        }

        public void OnConnectionSuspended(int cause)
        {
            
        }


        public void OnConnectionFailed(Android.Gms.Common.ConnectionResult result)
        {
           
        }

        /// <summary>
        /// Stops updates at the first fix, reverse-geocodes it to a single address, and puts
        /// "street line, locality, admin area" into the search field. Any exception is logged.
        /// </summary>
        public async void OnLocationChanged(Location location)
        {
            try
            {
                // Removing the updates first keeps later fixes from starting another geocode while
                // this one is still running.
                LocationServices.FusedLocationApi.RemoveLocationUpdates(googleApiClient, this);

                // The application context is used when the fragment is no longer added, because
                // Activity may be null then.
                Geocoder gcd = null;
                if (IsAdded)
                {
                    gcd = new Geocoder(Activity);
                }
                else
                {
                    gcd = new Geocoder(Application.Context);
                }
                var addressFromLocation = await gcd.GetFromLocationAsync(location.Latitude, location.Longitude, 1);
                if (addressFromLocation.Any())
                {
                    //Select first result to choose
                    var results = addressFromLocation.ToList().FirstOrDefault();
                    Address addressByCurrentLocation = new Address();
                    addressByCurrentLocation.Street1 = results.GetAddressLine(0);
                    addressByCurrentLocation.PostalCode = results.PostalCode;
                    addressByCurrentLocation.City = results.Locality;
                    addressByCurrentLocation.State = results.AdminArea;
                    // The field is filled with the change handler detached, so no suggestion
                    // lookup runs. Then the cursor moves to the end and the field takes focus,
                    // which opens the saved-address drop-down.
                    addressEditText.AfterTextChanged -= OnAfterTextChanged;
                    addressEditText.Text = results.GetAddressLine(0) + ", " + results.Locality + ", " + results.AdminArea;
                    addressEditText.AfterTextChanged += OnAfterTextChanged;
                    addressEditText.SetSelection(addressEditText.Length());
                    addressEditText.RequestFocusFromTouch();
                }
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        #endregion

        #region Google Maps

        /// <summary>
        /// Called only when HasOptionsMenu was set because disableMenu was true; it inflates the
        /// shared options menu and then hides every item.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.options_menu, menu);
            var itemsCountInMenu = menu.Size();
            // The item count is read once after inflation, so every inflated item, including any
            // added before it by the host, is hidden.
            for (int i = 0; i < itemsCountInMenu; i++)
            {
                menu.GetItem(i).SetVisible(false);
            }
            base.OnCreateOptionsMenu(menu, inflater);
        }

        #endregion
    }
}
