/*
 * Loads the delivery timeslots for the current address and shows those of one date in an
 * expandable list grouped by AM and PM. When a row is tapped, it reserves that timeslot. The slot
 * set is kept in a static field and exposed through TimeSlots, and the adapter's date mode reads
 * it back. The static forDate and isRefresh carry the date to show from one fragment instance to
 * the next. OnCreateView resets that date, OnStart calls LoadTimeslots, LoadTimeslots passes the
 * chosen date's slots to Filldata to build the adapter, and the child-click handler reads the
 * timeslot from the view holder that GetChildView stored on each row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;

namespace EvdeRio
{
    /// <summary>
    /// Fragment hosting the timeslot list; its behaviour branches on source, with "Checkout",
    /// "AddressLocator" and "Orders/ReservationTrackingPage" handled specially.
    /// </summary>
    public class FDRDeliveryTimeFragment : AndroidX.Fragment.App.Fragment
    {

        public delegate void OnTimeSlotSelected();
        /// <summary>
        /// Raised only after a reservation succeeds while source is "Checkout" and the activity is
        /// still attached.
        /// </summary>
        public event OnTimeSlotSelected TimeSlotSelected;
        /// <summary>
        /// Static, so the last loaded set outlives this instance and is shared with the adapter
        /// through TimeSlots.
        /// </summary>
        private static DeliveryTimeslots timeslots;
        /// <summary>
        /// Starts at the current time and is replaced by LoadTimeslots once near-term dates exist.
        /// </summary>
        public DateTime SelectedDeliveryDate = DateTime.Now;
        /// <summary>
        /// While true, LoadTimeslots requests fresh slots using addressId and source; when false it
        /// reads the cached set instead.
        /// </summary>
        private bool ShouldRefreshTimeslots = true;
        public bool DateChanged;
        /// <summary>
        /// Delivery dates no later than seven days from now; null when the loaded set has no dates.
        /// </summary>
        private List<DateTime> _deliveryDates;
        /// <summary>
        /// Delivery dates later than seven days from now, offered as a second group on the date
        /// screen.
        /// </summary>
        private List<DateTime> advDeliveryDates;
        protected FdResponse _serviceResponse;
        private AndroidX.AppCompat.Widget.Toolbar toolbar;
        View layoutview;
        private ExpandableListView deliverytimeListView;
        TextView deliveryDatefield;
        private LinearLayout deliveryDateContainer;
        private bool isActivity;
        /// <summary>
        /// Slots of the selected date split by AM/PM designator; also handed to the date screen
        /// when the header is tapped.
        /// </summary>
        List<List<Timeslot>> groupedlist;
        private LinearLayout legendContainer, headerDateContainer;
        /// <summary>
        /// Date whose slots are shown; DateTime.MinValue means the first near-term date. Being
        /// static, a value set before a refresh survives into the next instance.
        /// </summary>
        public static DateTime forDate;
        private FDRDeliveryTimeAdapter adapter;
        ProgressBar progress_bar;
        /// <summary>
        /// When true, OnCreateView keeps forDate as it is; LoadTimeslots sets it back to false
        /// after a load that did not throw.
        /// </summary>
        public static bool isRefresh;
        private ImageView toolbarLogo;
        private ImageView rightArrowIndicator;
        private ImageView dpBarIndicator;
        private bool isFromChefTableBenefit;
        private long? addressId;
        private string source;
        /// <summary>
        /// Turned on as soon as any date falls past the seven-day window; it decides whether the
        /// date screen gets the advance group.
        /// </summary>
        private bool isAdvOrder;
        private int containerId;






        /// <summary>
        /// Read-only view of the last loaded set, used by the adapter to look up the mid-week flag
        /// for a date.
        /// </summary>
        public static DeliveryTimeslots TimeSlots
        {
            get { return timeslots; }
        }

        /// <summary>
        /// Used when the framework recreates the fragment; isActivity is then false, source and
        /// addressId are null and containerId is zero.
        /// </summary>
        public FDRDeliveryTimeFragment() { }
        public FDRDeliveryTimeFragment(bool isActivity = true, bool isFromChefTableBenefit = false, 
            long? addressId = null, string source = null, int containerId = 0)
        {
            this.isActivity = isActivity;
            this.isFromChefTableBenefit = isFromChefTableBenefit;
            this.addressId = addressId;
            this.source = source;
            this.containerId = containerId;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Binds all views once per view creation; later methods use these fields without null
            // checks.
            layoutview = inflater.Inflate(Resource.Layout.DeliveryTimeFragment, container, false);
            deliverytimeListView = layoutview.FindViewById<ExpandableListView>(Resource.Id.deliverytimeListView);
            deliveryDatefield = layoutview.FindViewById<TextView>(Resource.Id.deliveryDatefield);
            deliveryDateContainer = layoutview.FindViewById<LinearLayout>(Resource.Id.deliveryDateContainer);
            legendContainer = layoutview.FindViewById<LinearLayout>(Resource.Id.legendContainer);
            // Uses the same id as deliveryDateContainer, so both fields point to one view.
            headerDateContainer = layoutview.FindViewById<LinearLayout>(Resource.Id.deliveryDateContainer);
            progress_bar = layoutview.FindViewById<ProgressBar>(Resource.Id.progress_bar);
            legendContainer.Visibility = ViewStates.Visible;
            headerDateContainer.Visibility = ViewStates.Visible;
            rightArrowIndicator = layoutview.FindViewById<ImageView>(Resource.Id.date_right_arrow);
            dpBarIndicator = layoutview.FindViewById<ImageView>(Resource.Id.date_dpBarIndicator);
            dpBarIndicator.SetImageResource(Resource.Drawable.icon_dp);
            // Without a refresh, the date to show comes from the currently reserved slot if one
            // exists, otherwise MinValue so the first available date is chosen.
            if (!isRefresh)
            {
                forDate = DateTime.MinValue;
                if (TimeSlotService.Instance.CurrentTimeSlot != null)
                {
                    forDate = TimeSlotService.Instance.CurrentTimeSlot.StartDZ.Date;
                }
            }
            // Subscribed once per created view; the handler relies on each row's Tag being a
            // DeliveryTimeViewHolder.
            deliverytimeListView.ChildClick += DeliverytimeListView_ChildClick;
            return layoutview;
        }

        /// <summary>
        /// Runs on every start, so returning to this fragment reloads the slots; any failure here
        /// is only logged.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            try
            {
                AnalyticsService.PageView("DeliveryTime", source);
                toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
                if (toolbar != null)
                {
                    // Pickup mode and delivery mode use different title strings;
                    // OnCreateOptionsMenu sets the same title again later.
                    toolbar.Title =
                            AddressService.PickupIsSelected ?
                                Resources.GetString(Resource.String.delivery_timeslot_title) :
                                Resources.GetString(Resource.String.DeliveryTime_Title);
                    // Screens other than checkout hide the toolbar logo, which OnDestroy restores
                    // for the reservation tracking source, and enable the options menu.
                    if (source != "Checkout")
                    {
                        this.toolbarLogo = toolbar.FindViewById<ImageView>(Resource.Id.toolbar_logo);
                        toolbarLogo.Visibility = ViewStates.Gone;
                        HasOptionsMenu = true;
                        AnalyticsService.TrackUnavailableTimeslotEvent(TimeSlotService.Instance.CheckIfUnAvailableTimeSlotPresent());
                    }
                }

                LoadTimeslots(forDate);
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it and every exception is caught here; it
        /// fetches slots, splits the dates, picks the date, fills the header and the list, and then
        /// hides the spinner.
        /// </summary>
        public async void LoadTimeslots(DateTime forDate)
        {
            try
            {
                // Without an address there is nothing to query: the alert is awaited, the screen
                // is left, and the spinner is never shown.
                if (AddressService.Instance.CurrentAddress == null)
                {
                    await AlertHelper.ShowAlert("No timeslots available, please select an address.").ClickedButtonTask;
                    Activity.OnBackPressed();

                    return;
                }
                progress_bar.Visibility = ViewStates.Visible;
                if (ShouldRefreshTimeslots)
                {
                    timeslots = await TimeSlotService.Instance.GetTimeslots(addressId, source);
                }
                else
                {
                    timeslots = await TimeSlotService.Instance.GetTimeslotsCached();
                }

                if(timeslots != null)
                {
                    var allDeliveryDates = timeslots.GetAllDeliveryDates();
                    var deliveryDates = new List<DateTime>();
                    var advDeliveryDates = new List<DateTime>();
                    if (allDeliveryDates != null)
                    {
                        // The cut-off keeps the time of day: if now is Monday 10:00, the bound is
                        // next Monday 10:00, so a date value of next Monday 00:00 is near-term and
                        // next Tuesday 00:00 is advance.
                        foreach (var item in allDeliveryDates)
                        {
                            if (item <= DateTime.Now.AddDays(7))
                                deliveryDates.Add(item);
                            else
                            {
                            advDeliveryDates.Add(item);
                                isAdvOrder = true;
                            }

                        _deliveryDates = deliveryDates;
                        this.advDeliveryDates = advDeliveryDates;
                    }
                    }
                    else
                    {
                        // A set without dates clears both lists, which leads to the no-timeslots
                        // alert below.
                        _deliveryDates = null;
                        this.advDeliveryDates = null;
                        isAdvOrder = false;
                    }

                    // If every date lies past the seven-day window, the near list is empty and the
                    // user gets the no-timeslots alert even though advance dates exist.
                    if (_deliveryDates != null && _deliveryDates.Any())
                    {
                        // MinValue picks the first near-term date; any other forDate is used as
                        // given, even if it is not in the list.
                        this.SelectedDeliveryDate = forDate == DateTime.MinValue ? _deliveryDates.FirstOrDefault() : forDate;

                        // Header reads like "Today 3/4" for today and "Wednesday 3/5" otherwise,
                        // with the day name from the current culture.
                        if (SelectedDeliveryDate.IsToday())
                        {
                            deliveryDatefield.Text = "Today " + SelectedDeliveryDate.ToString("M/d");
                        }
                        else
                        {
                            deliveryDatefield.Text = this.SelectedDeliveryDate.ToString("dddd ") + this.SelectedDeliveryDate.ToString("M/d");
                        }


                        // This runs on every load, so the handler is removed before it is added
                        // again and a single tap opens the date screen once.
                        deliveryDateContainer.Click -= DeliveryDatefield_Click;
                        // Removing first keeps exactly one subscription, so each tap opens one
                        // date screen.
                        deliveryDateContainer.Click += DeliveryDatefield_Click;

                        // In checkout, every slot is marked selected or not by comparing its id
                        // with SelectedTimeslotId, so the adapter highlights the current choice.
                        List<Timeslot> timeSlotsForDate = timeslots.TimeSlotsForDate(SelectedDeliveryDate);
                        if (source == "Checkout")
                            timeSlotsForDate.Each(t => t.Selected = t.Id == timeslots.SelectedTimeslotId);

                        if (timeSlotsForDate != null)
                        {
                            if (timeSlotsForDate?.Count > 0)
                            {
                                // The mid-week pass icon follows the first slot of the date only,
                                // and this method only ever makes it visible.
                                if (timeSlotsForDate.FirstOrDefault().MidWeekDlvPassApplicable)
                                {
                                    dpBarIndicator.Visibility = ViewStates.Visible;
                                }
                                // With no slots for the date the list is not rebuilt and keeps
                                // whatever adapter it had.
                                Filldata(timeSlotsForDate);
                            }
                        }
                    }
                    else
                    {
                        // Called without await, so the spinner is hidden at once while the alert
                        // is up; the screen closes only after the alert is dismissed.
                        ShowNoTimeslotsAlertAsync();
                    }
                }
                else
                {
                    ShowNoTimeslotsAlertAsync();
                }
                isRefresh = false;
                progress_bar.Visibility = ViewStates.Gone;
                // The date-picker arrow appears only after a load that did not throw.
                rightArrowIndicator.Visibility = ViewStates.Visible;
            }
            catch (Exception ex)
            {
                // On failure the user stays on the screen with an error alert; isRefresh is left
                // unchanged.
                InsightsHelper.Warn(ex);
                progress_bar.Visibility = ViewStates.Gone;
                AlertHelper.ShowAlert("Ooops!", "Timeslots could not be loaded, please try again.");
            }
        }

        /// <summary>
        /// Waits for the alert to be dismissed before leaving the screen, so the user sees the
        /// message first.
        /// </summary>
        private async Task ShowNoTimeslotsAlertAsync()
        {
            await AlertHelper.ShowAlert("No timeslots are available, please check back.").ClickedButtonTask;
            Activity.OnBackPressed();
        }

        /// <summary>
        /// Index 0 holds the near-term dates and index 1 the advance dates, added only when
        /// isAdvOrder; the adapter's date mode uses the same group positions.
        /// </summary>
        private void DeliveryDatefield_Click(object sender, EventArgs e)
        {
            List<List<DateTime>> overAllDates = new List<List<DateTime>>();
            overAllDates.Add(_deliveryDates);

            if (isAdvOrder)
                overAllDates.Add(advDeliveryDates);

            var deliveryDateFragment = new FDRDeliveryDateFragment(overAllDates, groupedlist, isAdvOrder);
            // Replaces the main content frame and adds to the back stack, so Back returns here and
            // OnStart reloads.
            Activity?.SupportFragmentManager.BeginTransaction().
                Replace(Resource.Id.content_frame, deliveryDateFragment).
                AddToBackStack("")
                .   Commit();
        }

        /// <summary>
        /// GroupBy keeps groups in order of first appearance: slots at 9 AM, 11 AM and 2 PM become
        /// [[9 AM, 11 AM], [2 PM]]. The adapter is built only while the activity is alive and not
        /// finishing.
        /// </summary>
        void Filldata(List<Timeslot> timeSlotsForDate)
        {
            groupedlist = new List<List<Timeslot>>();

            groupedlist = timeSlotsForDate.GroupBy(
                timeslot => timeslot.StartDZ.ToString("tt")
                )
            .Select(grp => grp.ToList())
            .ToList();

            if (Activity != null && !Activity.IsFinishing)
            {
                adapter = new FDRDeliveryTimeAdapter(Activity, groupedlist);
                // A null indicator removes the expand arrow; groups are expanded by the adapter
                // anyway.
                deliverytimeListView.SetGroupIndicator(null);
                deliverytimeListView.SetAdapter(adapter);
            }
        }
        /// <summary>
        /// Checks run in this order: modify-mode block, pre-reservation eligibility, slot
        /// availability, confirmation of a change, then the reservation call.
        /// </summary>
        private async void DeliverytimeListView_ChildClick (object sender, ExpandableListView.ChildClickEventArgs e)
        {
            var holder = (DeliveryTimeViewHolder)e.ClickedView.Tag;
            var timeslot = holder.DeliveryTimeSlot;
            // Pre-reservation from the address locator is refused while an existing order is being
            // modified.
            if (TimeSlotService.Instance.EligibleForPreReservation && source == "AddressLocator" && OrderService.Instance.InModifyMode)
            {
                AlertHelper.ShowAlert("Ooops!", "Please update your reservation time on the checkout page.");
                return;
            }
            // Outside checkout, reserving requires pre-reservation eligibility.
            if (source != "Checkout" && !TimeSlotService.Instance.EligibleForPreReservation)
            {
                AlertHelper.ShowAlert("Ooops!", "Not eligible for pre-reservation. These timeslots will be available during checkout.");
                return;
            }

            progress_bar.Visibility = ViewStates.Visible;
            //check for full or non- eligible time slots
            if (timeslot.Full || timeslot.Unavailable)
            {
                progress_bar.Visibility = ViewStates.Gone;
                AlertHelper.ShowAlert("Ooops!", "Sorry, the selected timeslot is no longer available; please choose another one.");
            }
            else
            {
                // Changing an existing reservation outside checkout needs confirmation; cancelling
                // only hides the spinner.
                if (TimeSlotService.Instance.ReservationDetail != null && source != "Checkout")
                {
                    var selected = await AlertHelper.ShowAlert("Confirm Changes", "Are you sure you want to change the time of your current reservation?", "Confirm Changes", "Cancel").ClickedButtonTask;

                    if (selected == "Cancel")
                    {
                        progress_bar.Visibility = ViewStates.Gone;
                        return;
                    }
                }

                // Read before the reservation call so it reflects the state from before this tap.
                var isNewReservation = TimeSlotService.Instance.ReservationDetail == null;
                var response = await TimeSlotService.Instance.ReserveTimeslot(timeslot, addressId?.ToString(), source);
                // Errors only show the message; the spinner is hidden afterwards, and the user
                // stays on the list.
                if (response.HasErrors)
                {
                    AlertHelper.ShowAlert("", response.ErrorString);
                }
                else
                {
                    // In checkout a successful pick raises TimeSlotSelected, announces it for
                    // accessibility and closes the activity with an OK result.
                    if (source == "Checkout")
                    {
                        if (Activity != null)
                        {
                            TimeSlotSelected?.Invoke();
                            deliverytimeListView?.AnnounceForAccessibility("Timeslot Selected");

                            // make Address Locator & Expired Pages Go back to CheckoutPage for review
                            Activity.SetResult(Android.App.Result.Ok);
                            Activity.Finish();
                        }
                    }
                    else
                    {
                        // One pattern per zone abbreviation, so the end time string can carry
                        // either form.
                        var dateFormats = new[] {
                    "ddd MMM dd HH:mm:ss EDT yyyy",
                    "ddd MMM dd HH:mm:ss EST yyyy"
                };

                        var reservationEndEt = response.Notice.ReservationEndTime.DateFromString(dateFormats);
                        var reservationEnd = reservationEndEt.ToString("dddd h:mm tt");
                        var formattedDate = timeslot.StartDZ.Date.ToString("dddd M/d ") + timeslot.FormattedDelivery();
                        // Outside checkout the confirmation screen opens for a result, with the
                        // new-or-changed flag and the serialized end time as extras.
                        Intent intent = new Intent(Activity, typeof(TimeslotReservationActivity));
                        intent.PutExtra("isReservationConfirmed", true);
                        intent.PutExtra("isNewReservation", isNewReservation);
                        intent.PutExtra("endTime", JsonHelper.Serialize(reservationEndEt));
                        Activity.StartActivityForResult(intent, HelperMethods.Request_Code_Timeslot_Confirmation);
                        Activity.OverridePendingTransition(Resource.Animation.anim_slide_in_right, Resource.Animation.push_left_out);
                    }
                }
                // Hidden after both the error and the success branch of the reservation.
                progress_bar.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Restores toolbar state for the screen underneath: the chef table title and, for the
        /// reservation tracking source, the logo hidden in OnStart.
        /// </summary>
        public override void OnDestroy()
        {
            if (toolbar == null)
            {
                toolbar = Activity?.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            }
            if (isFromChefTableBenefit && toolbar != null)
            {
                toolbar.Title = Resources.GetString(Resource.String.delivery_timeslot_chef_table);
            }
            if (source == "Orders/ReservationTrackingPage" && toolbarLogo != null)
            {
                toolbarLogo.Visibility = ViewStates.Visible;
            }
            adapter = null;
            base.OnDestroy();
        }

        /// <summary>
        /// Inflates the shared main menu only to hide every item, so this screen shows the toolbar
        /// title without actions.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.main, menu);
            var count = menu.Size();

            for (var i = 0; i < count; i++)
            {
                menu.GetItem(i).SetVisible(false);
            }

            base.OnCreateOptionsMenu(menu, inflater);

            if (toolbar != null)
            {
                toolbar.Title =
                            AddressService.PickupIsSelected ?
                                Resources.GetString(Resource.String.delivery_timeslot_title) :
                                Resources.GetString(Resource.String.DeliveryTime_Title);
            }
        }
    }

    /// <summary>
    /// Works in two modes: with _deliveryDates, groups are date lists and children are dates;
    /// without it, groups are the AM/PM slot lists and children are timeslots.
    /// </summary>
    public class FDRDeliveryTimeAdapter : BaseExpandableListAdapter
    {
        private List<List<Timeslot>> timeSlotsForDate;
        private Activity context;
        private List<List<DateTime>> _deliveryDates;
        private WebView advMessageWebView;
        private const string advDeliveryMsgUrl = "https://www.grocer.example/media/editorial/holiday/advance_order/delivbar_adv_msg.html";
        private bool isAdvOrder;

        public FDRDeliveryTimeAdapter(Activity context, List<List<Timeslot>> timeSlotsForDate, List<List<DateTime>> _deliveryDates = null, bool isAdvOrder = false)
        {
            this.context = context;
            this.timeSlotsForDate = timeSlotsForDate;
            this._deliveryDates = _deliveryDates;
            this.isAdvOrder = isAdvOrder;
        }

        /// <summary>
        /// Rows carry their data in the view holder, so no child or group object is returned.
        /// </summary>
        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return null;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        /// <summary>
        /// Date mode counts the dates in the group, while timeslot mode counts the slots in the AM
        /// or PM list.
        /// </summary>
        public override int GetChildrenCount(int groupPosition)
        {
            if(_deliveryDates != null)
            {
                return _deliveryDates[groupPosition].Count;
            }
            return timeSlotsForDate[groupPosition].Count;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        /// <summary>
        /// Each group position is its own view type, so a recycled group view is only passed back
        /// to the same position.
        /// </summary>
        public override int GroupTypeCount => GroupCount;

        public override int GetGroupType(int groupPosition)
        {
            return groupPosition;
        }

        public override int GroupCount
        {
            get
            {
                if (_deliveryDates != null) return _deliveryDates.Count;

                return timeSlotsForDate == null ? 0 : timeSlotsForDate.Count;
            }
        }

        /// <summary>
        /// Ids equal positions, which stay stable only while the lists given to the constructor are
        /// unchanged.
        /// </summary>
        public override bool HasStableIds => true;

        /// <summary>
        /// Sets the header text only for date-mode group 1, shows the advance-order web page on
        /// date-mode group 0 when isAdvOrder, and hides it in timeslot mode. Each group is expanded
        /// as it is drawn, so the list never shows collapsed.
        /// </summary>
        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            var view = convertView;

            try
            {
                if (view == null)
                {
                    view = context.LayoutInflater.Inflate(Resource.Layout.DeliveryTimeGroupItemView, null);
                }
                var txtHeader = view.FindViewById<TextView>(Resource.Id.groupTextView);
                // Holds the web view of the group view bound most recently.
                advMessageWebView = view.FindViewById<WebView>(Resource.Id.advMessageWebView);
                if (txtHeader != null)
                {
                    txtHeader.Typeface = FontHelper.PrimaryTypeface;

                    if (_deliveryDates != null && _deliveryDates.Count > 0)
                    {
                        if (groupPosition == 0)
                        {
                            if (isAdvOrder)
                            {
                                advMessageWebView.Visibility = ViewStates.Visible;
                                advMessageWebView.Settings.JavaScriptEnabled = true; 
                                advMessageWebView.Settings.SetSupportZoom(true);
                                advMessageWebView.SetInitialScale(180);

                                advMessageWebView.LoadUrl(advDeliveryMsgUrl);
                            }

                        }
                        else if (groupPosition == 1)
                        {
                            advMessageWebView.Visibility = ViewStates.Gone;
                            txtHeader.Text = "Pre-order Delivery Timeslots";
                        }
                    }
                    else
                        advMessageWebView.Visibility = ViewStates.Gone;
                }

                (parent as ExpandableListView).ExpandGroup(groupPosition);
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
            return view;
        }

        /// <summary>
        /// Rows are recycled, so every visual state is set again on each bind, and the holder is
        /// stored in Tag for the click handler.
        /// </summary>
        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            try
            {
                // Check if the view already exists
                DeliveryTimeViewHolder holder;

                if (convertView == null)
                {
                    holder = new DeliveryTimeViewHolder();
                    convertView = context.LayoutInflater.Inflate(Resource.Layout.DeliveryTimeItemView, null);
                    holder.DeliveryTimeLayout = convertView.FindViewById<LinearLayout>(Resource.Id.deliverytimeLayout);
                    holder.DeliveryTimeSelected = convertView.FindViewById<ImageView>(Resource.Id.deliveryTimeSelected);
                    holder.DeliveryTime = convertView.FindViewById<TextView>(Resource.Id.deliverytimeTextView);

                    holder.DeliveryIndication = convertView.FindViewById<ImageView>(Resource.Id.deliveryIndicationTextView);

                    holder.AvailabilityText = convertView.FindViewById<TextView>(Resource.Id.deliveryavailabilitytimeTextView);
                    holder.SteeringDiscount = convertView.FindViewById<TextView>(Resource.Id.deliverysteeringDiscountTextView);

                    convertView.Tag = holder;
                }
                else
                {
                    holder = convertView.Tag as DeliveryTimeViewHolder;
                }

                holder.DeliveryTime.Typeface = FontHelper.PrimaryTypeface;
                holder.AvailabilityText.Typeface = FontHelper.SecondaryTypeface;
                holder.SteeringDiscount.Typeface = FontHelper.PrimaryTypeface;

                // Hidden first so a recycled row drops an earlier icon; the branches below show it
                // again when a flag applies.
                holder.DeliveryIndication.Visibility = ViewStates.Gone;
                if (_deliveryDates != null)
                {
                    holder.DeliveryDate = _deliveryDates[groupPosition][childPosition];
                    if (_deliveryDates[groupPosition][childPosition].IsToday())
                    {
                        holder.DeliveryTime.Text = "Today " + _deliveryDates[groupPosition][childPosition].ToString("M/d");
                    }
                    else
                    {
                        holder.DeliveryTime.Text = _deliveryDates[groupPosition][childPosition].ToString("dddd ") + _deliveryDates[groupPosition][childPosition].ToString("M/d");
                    }

                    // Date mode takes the mid-week flag from the first slot of that date in the
                    // static set, so the set must be loaded first.
                    var isMidWeek = FDRDeliveryTimeFragment.TimeSlots.TimeSlotsForDate(holder.DeliveryDate).FirstOrDefault().MidWeekDlvPassApplicable;
                    if (isMidWeek)
                    {
                        holder.DeliveryIndication.LayoutParameters.Width = ViewGroup.LayoutParams.WrapContent;
                        holder.DeliveryIndication.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
                        holder.DeliveryIndication.SetImageResource(Resource.Drawable.dpass_indicator); 
                        holder.DeliveryIndication.Visibility = ViewStates.Visible;
                    }

                }
                else
                {
                    var timeSlotsFor15MinWindow = timeSlotsForDate[groupPosition][childPosition];
                    holder.DeliveryTimeSlot = timeSlotsFor15MinWindow;

                    // Only one icon is shown, in priority alcohol, then eco-friendly, then early
                    // morning; the view id is set to the matching string resource id.
                    if (timeSlotsFor15MinWindow.AlcoholRestricted)
                    {
                        holder.DeliveryIndication.SetImageResource(Resource.Drawable.liquor);
                        holder.DeliveryIndication.Id = Resource.String.alcohol;
                        holder.DeliveryIndication.Visibility = ViewStates.Visible;
                    }
                    else if (timeSlotsFor15MinWindow.EcoFriendly)
                    {
                        holder.DeliveryIndication.SetImageResource(Resource.Drawable.ecofriendly);
                        holder.DeliveryIndication.Id = Resource.String.eco_friendly;
                        holder.DeliveryIndication.Visibility = ViewStates.Visible;
                    }
                    else if (timeSlotsFor15MinWindow.IsEarlyAM)
                    {
                        holder.DeliveryIndication.SetImageResource(Resource.Drawable.sun_up);
                        holder.DeliveryIndication.Id = Resource.String.early_am;
                        holder.DeliveryIndication.Visibility = ViewStates.Visible;
                    }

                    holder.DeliveryTime.Text = timeSlotsFor15MinWindow.FormattedDelivery();
                    // The saving shows only for a positive discount on an open slot.
                    // Convert.ToInt32 rounds half to even, so 2.5 shows "SAVE $2" and 3.5 shows
                    // "SAVE $4".
                    if (timeSlotsFor15MinWindow.SteeringDiscount > default(decimal) && 
                        !timeSlotsFor15MinWindow.Full && !timeSlotsFor15MinWindow.Unavailable)
                    {
                        holder.SteeringDiscount.Text = $"SAVE ${Convert.ToInt32(timeSlotsFor15MinWindow.SteeringDiscount).ToString()}";
                        holder.SteeringDiscount.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        holder.SteeringDiscount.Text = "";
                        holder.SteeringDiscount.Visibility = ViewStates.Gone;
                    }

                    // Full or unavailable slots are struck through, labelled "Full" and lose their
                    // icon, and the click handler refuses them.
                    if (timeSlotsFor15MinWindow.Full || timeSlotsFor15MinWindow.Unavailable)
                    {
                        holder.DeliveryTime.PaintFlags = PaintFlags.StrikeThruText;
                        holder.AvailabilityText.Text = "Full";
                        holder.AvailabilityText.Visibility = ViewStates.Visible;
                        holder.DeliveryIndication.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        holder.DeliveryTime.PaintFlags = PaintFlags.LinearText;
                        holder.AvailabilityText.Visibility = ViewStates.Gone;
                        // The indicator shows only when one of the flags above applied.
                        holder.DeliveryIndication.Visibility =
                            (timeSlotsFor15MinWindow.AlcoholRestricted || timeSlotsFor15MinWindow.EcoFriendly || timeSlotsFor15MinWindow.IsEarlyAM)
                                ? ViewStates.Visible : ViewStates.Gone;
                    }

                    // Selected rows swap to a dark background with white text and icon; the else
                    // branch resets every color for recycled rows.
                    if (timeSlotsFor15MinWindow.Selected)
                    {
                        holder.DeliveryTimeLayout.SetBackgroundColor(
                                HelperMethods.GetColor(Resource.Color.DarkBackgroundColor, context));

                        holder.DeliveryTimeSelected.Visibility = ViewStates.Visible;
                        holder.DeliveryTime.SetTextColor(HelperMethods.GetColor(Android.Resource.Color.White, context));
                        holder.DeliveryIndication.SetColorFilter(HelperMethods.GetColor(Android.Resource.Color.White, context));
                        holder.SteeringDiscount.SetTextColor(HelperMethods.GetColor(Android.Resource.Color.White, context));
                        holder.AvailabilityText.SetTextColor(HelperMethods.GetColor(Android.Resource.Color.White, context));
                    }
                    else
                    {
                        holder.DeliveryTimeLayout.SetBackgroundColor(
                               HelperMethods.GetColor(Android.Resource.Color.White, context));

                        holder.DeliveryTimeSelected.Visibility = ViewStates.Gone;
                        holder.DeliveryTime.SetTextColor(HelperMethods.GetColor(Resource.Color.DarkBlue, context));
                        holder.DeliveryIndication.ClearColorFilter();
                        holder.SteeringDiscount.SetTextColor(HelperMethods.GetColor(Resource.Color.DarkBackgroundColor, context));
                        holder.AvailabilityText.SetTextColor(HelperMethods.GetColor(Resource.Color.DarkBlue, context));
                    }
                }
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
            return convertView;
        }
    }

    /// <summary>
    /// Stored in each row's Tag, which needs a Java object. In timeslot mode DeliveryTimeSlot is
    /// filled and read by the click handler; in date mode DeliveryDate is filled.
    /// </summary>
    public class DeliveryTimeViewHolder : Java.Lang.Object
    {
        public LinearLayout DeliveryTimeLayout { get; set; }
        public ImageView DeliveryTimeSelected { get; set; }
        public TextView DeliveryTime { get; set; }
        public TextView SteeringDiscount { get; set; }
        public TextView AvailabilityText { get; set; }
        public ImageView DeliveryIndication { get; set; }
        public Timeslot DeliveryTimeSlot { get; set; }
        public DateTime DeliveryDate { get; set; }
    }
}
