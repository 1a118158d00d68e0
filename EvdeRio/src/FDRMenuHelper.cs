/*
 * Shows and hides an address-locator fragment in an overlay of the host activity, and turns a
 * search view's submit, suggestion-click and text-change events into launches of the search
 * screen. The overlay's state lives in currentOverlayState, and ToggleAddressLocatorDisplay reads
 * it to choose between showing and hiding. Delivery-time events from the fragment go to
 * ChooseDelivery, which toggles the overlay and then opens the timeslot screen. Text changes fill
 * searchSuggestions, and GoToSuggestion indexes that same list by row position. The touch handler
 * closes the overlay when a tap ends outside the fragment's visible area, and records that in
 * isFromTouch.
 */
using System;
using System.Collections.Generic;
using AndroidX.AppCompat.App;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Talvador.Core;
using BELLERIA.Data;
using SearchView = AndroidX.AppCompat.Widget.SearchView;

namespace EvdeRio
{
    public class FDRMenuHelper
    {
        AppCompatActivity context;
        public SearchView searchView;

        /// <summary>
        /// Rebuilt on every text change, in the same order as the rows of the suggestion cursor, so
        /// a clicked row's position is also its index here.
        /// </summary>
        List<SearchAutocompleteItem> searchSuggestions;
        public FrameLayout infoOverlay;

        public OverlayState currentOverlayState;


        /// <summary>
        /// Kept while the overlay is shown so the fragment is created and its events subscribed
        /// only once; set back to null on hide.
        /// </summary>
        AddressLocatorModuleFragment addressLocatorModFragment = null;


        Order currentModifyingOrder;
        public bool isFromTouch = false;
        public string searchValue = "";

        public FDRMenuHelper(AppCompatActivity context)
        {
            this.context = context;
        }

        /// <summary>
        /// Toggle the delivery view overlay
        /// </summary>
        public void ToggleAddressLocatorDisplay(bool isRemoveAddressLocator = false)
        {
            // Hides when asked to or when already showing; otherwise shows, so the same call works
            // as a toggle.
            if (isRemoveAddressLocator || currentOverlayState == OverlayState.ShowDelivery)
            {
                // The tag matches the one given in Replace below. The fragment is removed only
                // while the app is in the foreground, yet the state below is reset in either case.
                var fragment = context.SupportFragmentManager?.FindFragmentByTag("AddressLocator");
                if (fragment != null && BaseActivity.isAppInForeGround)
                {
                    context.SupportFragmentManager.BeginTransaction().Remove(fragment).Commit();
                }

                currentOverlayState = OverlayState.Hidden;
                infoOverlay.Visibility = ViewStates.Gone;
                // A new fragment, with fresh event subscriptions, is created the next time the
                // overlay is shown.
                addressLocatorModFragment = null; //Reset the fragment object to null to reinflate
            }
            else
            {
                currentOverlayState = OverlayState.ShowDelivery;
                if (infoOverlay == null)
                    infoOverlay = context.FindViewById<FrameLayout>(Resource.Id.addresslocator_overlay);
                infoOverlay.Visibility = ViewStates.Visible;

                if (addressLocatorModFragment == null)
                {
                    addressLocatorModFragment = AddressLocatorModuleFragment.newInstance(AddressLocatorModuleEnum.DEFAULT, false, null, null, null, this); ;
                    addressLocatorModFragment.ChangeDeliveryTimeClicked += OnChangeDeliveryTimeClicked;
                    addressLocatorModFragment.SelectDeliverTimeClicked += OnSelectDeliverTimeClicked;
                    addressLocatorModFragment.HideRequested += OnAddressHideRequested;
                    addressLocatorModFragment.LoginClick += OnClickLogin;
                    addressLocatorModFragment.SignUpClick += OnClickLogin;

                    // Replace puts the new fragment in the overlay container under the
                    // "AddressLocator" tag that the hide branch and the touch handler look up.
                    context.SupportFragmentManager.BeginTransaction()
                    .SetCustomAnimations(Resource.Animation.animslidefromright, Resource.Animation.animslidetoleft, Resource.Animation.animslidefromright, Resource.Animation.animslidetoleft)
                    .Replace(Resource.Id.addresslocator_overlay, addressLocatorModFragment, "AddressLocator").Commit();
                    addressLocatorModFragment.RemoveHideTimer();
                }

                infoOverlay.BringToFront();
            }
        }

        public void OnClickLogin()
        {
        }

        public void OnAddressHideRequested()
        {
            // Setting ShowDelivery first makes the toggle take its hide branch whatever the state
            // was before.
            currentOverlayState = OverlayState.ShowDelivery;
            ToggleAddressLocatorDisplay();
        }

        public void OnSelectDeliverTimeClicked()
        {
            ChooseDelivery();
        }
        public void OnChangeDeliveryTimeClicked()
        {
            ChooseDelivery();
        }

        /// <summary>
        /// ToggleAddressLocatorDisplay decides from currentOverlayState, so this call hides the
        /// overlay only when the state is ShowDelivery; otherwise it shows it.
        /// </summary>
        public void ChooseDelivery()
        {
            Console.WriteLine("ChooseDeliver called");
            ToggleAddressLocatorDisplay();
            AddressService.Instance.CurrentAddress?.Id.GetValueOrDefault();
            var intent = new Intent(context, typeof(TimeslotReservationActivity));
            // The id is sent as JSON; when there is no current address, a serialized null is sent.
            intent.PutExtra("addressId", JsonHelper.Serialize(AddressService.Instance.CurrentAddress?.Id));
            intent.PutExtra("source", "AddressLocator");
            // The result arrives in the hosting activity under Request_Code_Timeslot.
            context.StartActivityForResult(intent, HelperMethods.Request_Code_Timeslot);
            context.OverridePendingTransition(2130772015, Resource.Animation.animhold);
            AnalyticsService.PageView("DeliveryTime", "AddressLocator");
        }

        public void DoSearch(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            new BloomReachProvider().SearchEvent(e?.Query);
            Intent searchIntent = new Intent(context, typeof(SearchActivity));
            searchIntent.PutExtra("SearchTerm", e.Query);
            context.StartActivity(searchIntent);
        }

        public void GoToSuggestion(object sender, SearchView.SuggestionClickEventArgs e)
        {
            if (GetType() != typeof(SearchActivity))
            {
                // e.Position is the cursor row, which equals the index into searchSuggestions
                // because both are built in one loop.
                new BloomReachProvider().SuggestEvent(searchSuggestions[e.Position].AutocompleteTerm, searchValue);
                Intent searchIntent = new Intent(context, typeof(SearchActivity));
                searchIntent.PutExtra("SearchTerm", searchSuggestions[e.Position].AutocompleteTerm);
                context.StartActivity(searchIntent);
            }
        }

        /// <summary>
        /// The method is async void, so the catch below is the only handler for a failed lookup;
        /// errors are just logged.
        /// </summary>
        public async void GetSearchSuggestions(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            try
            {
                // Stored before the await so that a suggestion click can report the typed text
                // alongside the chosen term.
                searchValue = e.NewText;

                var response = await SearchService.Instance.GetSearchAutoCompleteViaAPI(e.NewText);
                searchSuggestions = new List<SearchAutocompleteItem>();
                if (response != null && response.Suggestions != null)
                {
                    foreach (string suggestion in response.Suggestions)
                    {
                        SearchAutocompleteItem searchAutocompleteItem = new SearchAutocompleteItem();
                        searchAutocompleteItem.AutocompleteTerm = suggestion;
                        searchSuggestions.Add(searchAutocompleteItem);
                    }
                }

                // CursorAdapter needs an "_id" column. For suggestions "milk" and "mint", the rows
                // are ("0","milk") and ("1","mint").
                MatrixCursor cursor = new MatrixCursor(new string[] { "_id", "text" });
                var i = 0;
                foreach (var autoCompleteItem in searchSuggestions)
                {
                    cursor.AddRow(new Java.Lang.Object[] { i.ToString(), autoCompleteItem.AutocompleteTerm});
                    i++;
                }

                searchView.SuggestionsAdapter = new AndroidX.CursorAdapter.Widget.SimpleCursorAdapter(context, Resource.Layout.SearchSuggestionRowLayout, cursor, new string[] { "text" }, new int[] { Resource.Id.txtSearchSuggestion });
            }
            catch (Exception s)
            {
                Console.WriteLine(s.Message);
            }
        }

        /// <summary>
        /// Close addresslocator fragment if it's outside and visible
        /// </summary>
        public void OnAddressLocatorOutsideTouch(FDRMenuHelper fdrMenuHelper, MotionEvent e, AppCompatActivity context)
        {

            // check outside view

            if (fdrMenuHelper.currentOverlayState == OverlayState.ShowDelivery && e.Action == MotionEventActions.Up)
            {
                // Only an AddressLocatorModuleFragment with the overlay's tag counts; any other
                // fragment leaves isFromTouch unchanged.
                var fragment = context.SupportFragmentManager?.FindFragmentByTag("AddressLocator");
                if (fragment != null && fragment.GetType() == typeof(AddressLocatorModuleFragment))
                {
                    // If the fragment has no view, the rect stays empty and contains no point, so
                    // every tap counts as outside.
                    var outRect = new Rect(0, 0, 0, 0);
                    fragment?.View?.GetGlobalVisibleRect(outRect);
                    // Tap coordinates are truncated to whole pixels before the hit test.
                    if (!outRect.Contains((int)e.GetX(), (int)e.GetY()))
                    {
                        // close address locator if it is visible
                        fdrMenuHelper.ToggleAddressLocatorDisplay(true);
                        fdrMenuHelper.isFromTouch = true;
                    }
                    else
                    {
                        fdrMenuHelper.isFromTouch = false;
                    }
                }
            }
            else
            {
                fdrMenuHelper.isFromTouch = false;
            }
        }
    }
}
