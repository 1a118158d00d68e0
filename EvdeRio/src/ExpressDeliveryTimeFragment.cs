/*
 * Shows today's and tomorrow's delivery timeslots in a two-group expandable list and reserves the
 * one the user taps. When the fragment starts, it fetches timeslots from TimeSlotService, marks
 * the currently reserved slot as selected and hands the data to the adapter. The adapter splits
 * the data into a hidden today group and a visible Tomorrow group. A tap on a row reads the
 * Timeslot from the row's view holder tag, checks eligibility and availability, then asks the
 * service to reserve it. On success it either finishes the hosting activity (checkout) or confirms
 * with the user and pops the back stack. The static forDate and isRefresh fields are shared by
 * every instance: OnCreateView resets forDate unless isRefresh is set, and a completed
 * LoadTimeslots pass clears isRefresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using static AndroidX.RecyclerView.Widget.RecyclerView;

namespace EvdeRio
{
    /// <summary>
    /// Fragment hosting the express timeslot list; isActivity, source and addressId, passed through
    /// the constructor, decide toolbar handling, which eligibility checks apply and what happens
    /// after a successful reservation.
    /// </summary>
    public class ExpressDeliveryTimeFragment : AndroidX.Fragment.App.Fragment
    {
        private DeliveryTimeslots timeslots;
        /// <summary>
        /// Date whose slots decide the delivery pass indicator and the cutoff date in
        /// LoadTimeslots; it defaults to the moment the fragment object is created.
        /// </summary>
        public new DateTime SelectedDeliveryDate = DateTime.Now;
        public bool DateChanged;

        /// <summary>
        /// Cutoff of the first non-full slot on SelectedDeliveryDate; if no such slot exists, the
        /// previous value (initially DateTime.MinValue) is kept.
        /// </summary>
        private DateTime NextTimeslotCutoffDate;

        List<DateTime> _deliveryDates;
        List<DateTime> advDeliveryDates;

        protected FdResponse _serviceResponse;
        AndroidX.AppCompat.Widget.Toolbar toolbar;
        View layoutview;
        ExpandableListView deliverytimeListView;

        bool isActivity = false;
        private List<List<Timeslot>> groupedlist;
        /// <summary>
        /// Static, so the value survives across fragment instances; OnCreateView overwrites it
        /// unless isRefresh is true.
        /// </summary>
        public static DateTime forDate;
        ExpressDeliveryTimeAdapter adapter;
        ProgressBar progress_bar;
        /// <summary>
        /// Static flag that stops OnCreateView from resetting forDate; LoadTimeslots sets it back
        /// to false once it completes without an exception.
        /// </summary>
        public static bool isRefresh = false;
        ImageView toolbarLogo;
        ImageView dpBarIndicator;
        bool isFromChefTableBenefit;
        string addressId;
        string source;
        bool isAdvOrder;
        /// <summary>
        /// Flat-list position threshold used by the scroll handler to switch the floating date
        /// header between today and tomorrow.
        /// </summary>
        int todayTimeSlotsCount;
        TextView deliveryDateHeader;

        public delegate void OnTimeSlotSelected();

        /// <summary>
        /// Raised only after a reservation succeeds: immediately in the checkout flow, or after the
        /// user taps OK on the confirmation otherwise.
        /// </summary>
        public event OnTimeSlotSelected TimeSlotSelected;

        /// <summary>
        /// With this constructor isActivity stays false and addressId and source stay null; a
        /// fragment recreated by Android through it takes the non-activity path.
        /// </summary>
        public ExpressDeliveryTimeFragment()
        {

        }

        /// <summary>
        /// isActivity defaults to true here, unlike the parameterless constructor, so the two
        /// constructors produce different toolbar and eligibility behaviour.
        /// </summary>
        public ExpressDeliveryTimeFragment(bool isActivity = true, bool isFromChefTableBenefit = false, string addressId = null, string source = null)
        {
            this.isActivity = isActivity;
            this.isFromChefTableBenefit = isFromChefTableBenefit;
            this.addressId = addressId;
            this.source = source;
        }

        public async override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Builds the view and wires the scroll and child-click handlers, but loads no data; the
        /// list is filled later by OnStart through LoadTimeslots.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            layoutview = inflater.Inflate(Resource.Layout.fragment_deliverytime, container, false);
            deliverytimeListView = layoutview.FindViewById<ExpandableListView>(Resource.Id.delivery_time_listview);
            deliveryDateHeader = layoutview.FindViewById<TextView>(Resource.Id.deliveryDateHeader);
            deliverytimeListView.Scroll += (sender, e) =>
            {
                // Example: with 5 slots today, todayTimeSlotsCount is 7, so the header reads
                // Express with today's date while the first visible flat position is 0 to 6, and
                // Tomorrow from 7 on.
                deliveryDateHeader.Text = deliverytimeListView.FirstVisiblePosition < todayTimeSlotsCount ? "Express, " + DateTime.Today.ToString("MM/dd") : "Tomorrow, " + DateTime.Today.AddDays(1).ToString("MM/dd");
            };
            deliverytimeListView.ChildClick += DeliverytimeListView_ChildClick;

            // Hides the date-picker row so only the time list is shown.
            layoutview.FindViewById<LinearLayout>(Resource.Id.deliveryTimeDate).Visibility = ViewStates.Gone;
            layoutview.FindViewById<LinearLayout>(Resource.Id.deliveryTimeTimeLayout).Visibility = ViewStates.Visible;
            
            progress_bar = layoutview.FindViewById<ProgressBar>(Resource.Id.progress_outer);
            dpBarIndicator = layoutview.FindViewById<ImageView>(Resource.Id.dpBarIndicator);
            // Unless a refresh was requested, forDate is reset to the date of the current
            // reservation, or to DateTime.MinValue when there is none.
            if (!isRefresh)
            {
                forDate = DateTime.MinValue;
                if (TimeSlotService.Instance.CurrentTimeSlot != null)
                {
                    forDate = TimeSlotService.Instance.CurrentTimeSlot.StartDZ.Date;
                }
            }
            return layoutview;
        }


        /// <summary>
        /// Runs on every start, so each return to the fragment logs a page view, retitles the
        /// toolbar and reloads the timeslots; exceptions are only logged.
        /// </summary>
        public async override void OnStart()
        {
            base.OnStart();
            try
            {
                AnalyticsService.PageView("DeliveryTime", source);

                //screen title
                toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);

                if (toolbar != null)
                {
                    toolbar.Title = Resources.GetString(Resource.String.reserve_delivery_time_title);

                    // Outside an activity the toolbar belongs to a host screen, so its logo is
                    // hidden and HasOptionsMenu routes menu creation through OnCreateOptionsMenu,
                    // which hides every item.
                    if (!isActivity)
                    {
                        toolbarLogo = toolbar.FindViewById<ImageView>(Resource.Id.toolbarLogo);
                        toolbarLogo.Visibility = ViewStates.Gone;
                        HasOptionsMenu = true;
                        AnalyticsService.TrackUnavailableTimeslotEvent(TimeSlotService.Instance.CheckIfUnAvailableTimeSlotPresent());
                    }
                }

                if (deliverytimeListView != null)
                {
                    LoadTimeslots(deliverytimeListView, source);
                }
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// async void, so callers do not wait for it; the list is replaced with a fresh adapter
        /// each time the data arrives.
        /// </summary>
        public async void LoadTimeslots(ExpandableListView view, string source)
        {
            try
            {
                // Returning here leaves the progress bar untouched and isRefresh unchanged.
                if (AddressService.Instance.CurrentAddress == null)
                {
                    AlertHelper.ShowAlert("No timeslots available, please select an address.");
                    return;
                }

                progress_bar.Visibility = ViewStates.Visible;

                timeslots = await TimeSlotService.Instance.GetTimeslots(null, source);

                // A null or empty result goes to the alert that can navigate back, instead of
                // showing an empty list.
                if (timeslots != null && timeslots.TimeSlots.Count > 0)
                {
                    var sc = timeslots.TimeSlotsForDate(SelectedDeliveryDate);
                    if (sc != null && sc?.Count > 0)
                    {
                        // Only the first slot of the selected date decides the indicator, and this
                        // code only ever shows it, never hides it.
                        if (sc.FirstOrDefault().MidWeekDlvPassApplicable)
                        {
                            dpBarIndicator.Visibility = ViewStates.Visible;
                        }
                        NextTimeslotCutoffDate = sc.FirstOrDefault(x => x.Full == false)?.CutoffDate ?? NextTimeslotCutoffDate;
                    }
                    // The extra 2 accounts for the two group header rows that occupy flat list
                    // positions alongside the children.
                    todayTimeSlotsCount = timeslots.TimeSlotsToday().Count + 2;
                    // Resets the Selected flag on every slot, so only the slot matching the
                    // current reservation's Id is highlighted by the adapter.
                    this.timeslots.TimeSlots.Each(t => t.Selected = t.Id == TimeSlotService.Instance.CurrentTimeSlot?.Id);

                    // The empty list is only a placeholder; the adapter builds its today and
                    // tomorrow lists from timeslots itself.
                    adapter = new ExpressDeliveryTimeAdapter(Activity, new List<Timeslot>(), timeslots);
                    // Removes the expand/collapse arrow; the adapter keeps both groups permanently
                    // expanded.
                    view.SetGroupIndicator(null);
                    view.SetAdapter(adapter);

                    adapter.NotifyDataSetChanged();
                    deliveryDateHeader.Visibility = ViewStates.Visible;
                }
                else
                {
                    // Not awaited, so the progress bar is hidden and isRefresh cleared while the
                    // alert is still open.
                    ShowNoTimeslotsAlertAsync();
                }

                isRefresh = false;
                progress_bar.Visibility = ViewStates.Gone;
            }
            catch (Exception ex)
            {
                // Any failure, including one from the service call, hides the progress bar and
                // shows a generic alert; isRefresh stays as it was.
                InsightsHelper.Warn(ex);
                progress_bar.Visibility = ViewStates.Gone;
                AlertHelper.ShowAlert("No timeslots are available, please check back.");
            }
        }

        /// <summary>
        /// Waits for the alert button and goes back only on OK and only while the fragment is still
        /// attached, since Activity is null once it is detached.
        /// </summary>
        private async Task ShowNoTimeslotsAlertAsync()
        {
            var response = await AlertHelper.ShowAlert("No timeslots are available, please check back.").ClickedButtonTask;
            if (response == "OK" && IsAdded == true)
            {
                Activity.OnBackPressed();
            }
        }

        /// <summary>
        /// Handles a row tap; the checks run in order (modify-mode restriction, pre-reservation
        /// eligibility, availability) before any network call is made.
        /// </summary>
        private async void DeliverytimeListView_ChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            // The Timeslot comes from the view holder stored in the row's Tag by GetChildView,
            // because the adapter's GetChild returns null.
            Timeslot selectedTimeslot = ((DeliveryTimeViewHolder)e.ClickedView.Tag).DeliveryTimeSlot;

            // When the screen was opened from the address locator while an order is being
            // modified, reservation changes are sent to checkout instead.
            if (TimeSlotService.Instance.EligibleForPreReservation && source == "AddressLocator" && OrderService.Instance.InModifyMode)
            {
                AlertHelper.ShowAlert("Ooops!", "Please update your reservation time on the checkout page.");
                return;
            }

            // Outside an activity the user must be eligible for pre-reservation before any slot
            // can be reserved from here.
            if (!isActivity && !TimeSlotService.Instance.EligibleForPreReservation)
            {
                AlertHelper.ShowAlert("Ooops!", "Not eligible for pre-reservation. These timeslots will be available during checkout.");
                return;
            }

            progress_bar.Visibility = ViewStates.Visible;

            // ensure the selected timeslot is still available
            if (selectedTimeslot.Full || selectedTimeslot.Unavailable)
            {
                progress_bar.Visibility = ViewStates.Gone;
                AlertHelper.ShowAlert("Ooops!", "Sorry, the selected timeslot is no longer available; please choose another one.");
                return;
            }

            var response = await TimeSlotService.Instance.ReserveTimeslot(selectedTimeslot, addressId, source);

            // Errors leave the screen open so another slot can be chosen; the progress bar is
            // hidden at the end.
            if (response.HasErrors)
            {
                AlertHelper.ShowAlert("",response.ErrorString);
            }
            else
            {
                // Checkout expects a result rather than a confirmation dialog: the event is
                // raised, the result is set to Ok and the hosting activity is closed.
                if (source == "Checkout")
                {
                    if (Activity != null)
                    {
                        TimeSlotSelected?.Invoke();
                        deliverytimeListView?.AnnounceForAccessibility("Timeslot Selected");
                        Activity.SetResult(Result.Ok);
                        Activity.Finish();
                    }
                }
                else
                {
                    // Every other source shows a confirmation; only the OK button raises the event
                    // and pops this fragment off the back stack, and only if it is still added.
                    var response1 = await AlertHelper.ShowAlert("Timeslot has been reserved successfully.").ClickedButtonTask;
                    if (response1 == "OK")
                    {
                        TimeSlotSelected?.Invoke();
                        if (IsAdded)
                            Activity.SupportFragmentManager.PopBackStack();
                    }
                }
            }
            progress_bar.Visibility = ViewStates.Gone;
        }


        /// <summary>
        /// Looks the toolbar up again from the activity and, when this screen was opened from the
        /// chef table benefit, restores that title before tearing down.
        /// </summary>
        public override void OnDestroy()
        {
            //Reset the Toobar title to original title
            toolbar = null;
            if (toolbar == null)
            {
                toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            }
            if(isFromChefTableBenefit)
            {
                toolbar.Title = Resources.GetString(Resource.String.chef_table_btn);
            }
            adapter = null;
            base.OnDestroy();
        }

        /// <summary>
        /// Inflates the empty menu and hides every item, so the host's menu actions are not shown
        /// over this screen, then reapplies the screen title.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.empty_menu, menu);
            int menuSize = menu.Size();
            for (int i = 0; i < menuSize; i++)
            {
                menu.GetItem(i).SetVisible(false);
            }
            base.OnCreateOptionsMenu(menu, inflater);

            if (toolbar != null)
            {
                toolbar.Title = Resources.GetString(Resource.String.reserve_delivery_time_title);
            }
        }

    }

    /// <summary>
    /// Adapter with exactly two groups: group 0 lists today's slots and every other group position
    /// lists tomorrow's; rows are built from these lists by position, not through GetChild or
    /// GetGroup.
    /// </summary>
    public class ExpressDeliveryTimeAdapter : BaseExpandableListAdapter
    {
        public int positionClicked = -1;
        Activity context;
        List<Timeslot> timeslotsToday;
        List<Timeslot> timeslotsTomorrow;
        private List<Timeslot> timeslotsList;
        bool _isLoggedIn = AccountService.Instance.IsLoggedIn;

        /// <summary>
        /// Today's and tomorrow's lists are taken from the DeliveryTimeslots once here; the
        /// timeslotsList argument is overwritten on each GetChildView call.
        /// </summary>
        public ExpressDeliveryTimeAdapter(Activity context, List<Timeslot> timeslotsList, DeliveryTimeslots timeslots)
        {
            this.context = context;
            timeslotsToday = timeslots.TimeSlotsToday();
            timeslotsTomorrow = timeslots.TimeSlotsTomorrow();
            this.timeslotsList = timeslotsList;
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
            
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return null;

        }

        /// <summary>
        /// Ids are plain positions, which HasStableIds reports as stable because both lists are
        /// fixed for the adapter's lifetime.
        /// </summary>
        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        /// <summary>
        /// Any group other than 0 is treated as tomorrow, matching GroupCount of 2.
        /// </summary>
        public override int GetChildrenCount(int groupPosition)
        {
            if (groupPosition == 0)
            {
                return timeslotsToday.Count;
            }
            else
            {
                return timeslotsTomorrow.Count;
            }
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        /// <summary>
        /// Returning the group position as its type keeps group 0's hidden header view from being
        /// recycled as tomorrow's visible header, and the reverse; the value stays within
        /// GroupTypeCount because GroupCount is also 2.
        /// </summary>
        public override int GroupTypeCount { get { return 2; } }

        public override int GetGroupType(int groupPosition)
        {
            return groupPosition;
        }

        public override int GroupCount
        {
            get
            {
                return 2;
            }
        }

        public override bool HasStableIds
        {
            get { return true; }
        }

        /// <summary>
        /// Group 0 collapses its header to Gone, so today's rows sit directly under the fragment's
        /// own date header; group 1 gets a 44dp bar with tomorrow's date.
        /// </summary>
        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            View view = convertView;
            try
            {
                if (view == null)
                {
                    view = context.LayoutInflater.Inflate(Resource.Layout.delivery_time_header_view, null);
                }
                var header = view.FindViewById<TextView>(Resource.Id.delivery_time_header);
                if (header != null)
                {
                    view.SetBackgroundColor(Android.Graphics.Color.Rgb(82, 80, 75));
                    header.SetTextSize(Android.Util.ComplexUnitType.Dip, 16);
                    header.Gravity = GravityFlags.Center;
                    header.TextAlignment = TextAlignment.Center;
                    header.SetTextColor(Android.Graphics.Color.White);
                    header.Typeface = FontHelper.PrimaryTypeface;

                    if (groupPosition == 0)
                    {
                        header.Visibility = ViewStates.Gone;
                        view.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)HelperMethods.DipToPixels(44));
                        view.LayoutParameters = lp;
                        header.Text = "Tomorrow, " + DateTime.Today.AddDays(1).ToString("MM/dd");
                        header.Visibility = ViewStates.Visible;
                        view.Visibility = ViewStates.Visible;
                    }
                }
                ((ExpandableListView)parent).ExpandGroup(groupPosition);
            }
            catch(Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
            return view;
        }

        /// <summary>
        /// Uses the view holder pattern: inflation and lookups happen only for new views, and every
        /// bind resets state that a recycled row may carry from another slot.
        /// </summary>
        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            try
            {
                DeliveryTimeViewHolder holder;
                if (convertView == null)
                {
                    holder = new DeliveryTimeViewHolder();
                    convertView = context.LayoutInflater.Inflate(Resource.Layout.delivery_time_item_list, null);
                    holder.DeliveryTimeLayout = convertView.FindViewById<LinearLayout>(Resource.Id.deliverytime_linearlayout);
                    holder.DeliveryTimeSelected = convertView.FindViewById<ImageView>(Resource.Id.deliverytimeselectedimage);
                    holder.DeliveryTime = convertView.FindViewById<TextView>(Resource.Id.deliverytimetextview);
                    holder.DeliveryIndication = convertView.FindViewById<ImageView>(Resource.Id.deliverytimeindications);
                    holder.AvailabilityText = convertView.FindViewById<TextView>(Resource.Id.availabilityLabel);
                    holder.SteeringDiscount = convertView.FindViewById<TextView>(Resource.Id.steeringDiscountTextView);

                    convertView.Tag = holder;
                }
                else
                {
                    holder = convertView.Tag as DeliveryTimeViewHolder;
                }

                holder.DeliveryTime.Typeface = FontHelper.PrimaryTypeface;
                holder.AvailabilityText.Typeface = FontHelper.SecondaryTypeface;
                holder.SteeringDiscount.Typeface = FontHelper.PrimaryTypeface;
                // Indicator and availability label start hidden on every bind; the checks below
                // turn on only what this slot needs.
                holder.DeliveryIndication.Visibility = ViewStates.Gone;
                holder.AvailabilityText.Visibility = ViewStates.Invisible;

                timeslotsList = groupPosition == 0 ? timeslotsToday : timeslotsTomorrow;
                var timeslot = timeslotsList[childPosition];
                holder.DeliveryTimeSlot = timeslot;

                // Alcohol restriction takes precedence; the early-morning icon shows only for
                // slots that are not alcohol-restricted and not eco-friendly.
                if (timeslot.AlcoholRestricted)
                {
                    holder.DeliveryIndication.SetImageResource(Resource.Drawable.beers);
                    // The indicator's view Id is replaced with a string resource id, one value per
                    // icon.
                    holder.DeliveryIndication.Id = Resource.String.alcohol_availability;
                    holder.DeliveryIndication.Visibility = ViewStates.Visible;
                }
                else if (!timeslot.EcoFriendly && timeslot.IsEarlyAM)
                {
                    holder.DeliveryIndication.SetImageResource(Resource.Drawable.envelope);
                    holder.DeliveryIndication.Id = Resource.String.early_am_description;
                    holder.DeliveryIndication.Visibility = ViewStates.Visible;
                }

                holder.DeliveryTime.Text = timeslot.FormattedDelivery();
                // The discount badge appears only on bookable slots; Convert.ToInt32 rounds a
                // fractional amount to the nearest whole number, midpoints to even, so 2.5 shows
                // SAVE $2.
                if (timeslot.SteeringDiscount > 0 && !timeslot.Full && !timeslot.Unavailable)
                {
                    holder.SteeringDiscount.Text = String.Format("SAVE ${0}", Convert.ToInt32(timeslot.SteeringDiscount).ToString());
                    holder.SteeringDiscount.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.SteeringDiscount.Text = "";
                    holder.SteeringDiscount.Visibility = ViewStates.Gone;
                }

                // Sold-out slots get struck-through time text and lose their indicator icon; the
                // strike-through is cleared again for available slots because rows are recycled.
                if (timeslot.Full || timeslot.Unavailable)
                {
                    holder.DeliveryTime.PaintFlags = Android.Graphics.PaintFlags.StrikeThruText;
                    holder.AvailabilityText.Text = "SOLD OUT";
                    holder.AvailabilityText.Visibility = ViewStates.Visible;
                    holder.DeliveryIndication.Visibility = ViewStates.Gone;
                }
                else
                {
                    holder.DeliveryTime.PaintFlags = Android.Graphics.PaintFlags.LinearText;
                    holder.AvailabilityText.Visibility = ViewStates.Invisible;
                }

                // Premium styling runs after the sold-out step and overwrites the label, so a full
                // premium slot shows its price, for example "+ $5", instead of SOLD OUT; a waived
                // premium is struck through.
                if (timeslot.PremiumSlot)
                {
                    holder.AvailabilityText.Text = "+ " + timeslot.PremiumAmount.ToString("C0");
                    holder.AvailabilityText.SetTextColor(HelperMethods.GetColor(Resource.Color.fd_light_orange, null));
                    holder.AvailabilityText.PaintFlags = timeslot.PremiumAmountWaived ? Android.Graphics.PaintFlags.StrikeThruText : Android.Graphics.PaintFlags.LinearText;
                    holder.AvailabilityText.Visibility = ViewStates.Visible;
                }
                else
                {
                    holder.AvailabilityText.SetTextColor(HelperMethods.GetColor(Resource.Color.fd_dark_purple, null));
                    holder.AvailabilityText.Visibility = (timeslot.Full || timeslot.Unavailable) ? ViewStates.Visible : ViewStates.Invisible;
                }

                // The selected row is drawn white on purple; the else branch restores the normal
                // colours because a recycled row may previously have shown a selected slot.
                if (timeslot.Selected)
                {
                    holder.DeliveryTimeLayout.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.fd_light_purple, context));
                    holder.DeliveryTimeSelected.Visibility = ViewStates.Visible;
                    holder.DeliveryTime.SetTextColor(HelperMethods.GetColor(Android.Resource.Color.White, context));
                    holder.DeliveryIndication.SetColorFilter(HelperMethods.GetColor(Android.Resource.Color.White, context));
                    holder.SteeringDiscount.SetTextColor(HelperMethods.GetColor(Android.Resource.Color.White, context));
                    holder.AvailabilityText.SetTextColor(HelperMethods.GetColor(Android.Resource.Color.White, context));
                }
                else
                {
                    holder.DeliveryTimeLayout.SetBackgroundColor(HelperMethods.GetColor(Android.Resource.Color.White, context));
                    holder.DeliveryTimeSelected.Visibility = ViewStates.Gone;
                    holder.DeliveryTime.SetTextColor(HelperMethods.GetColor(Resource.Color.fd_dark_purple, context));
                    holder.DeliveryIndication.ClearColorFilter();
                    holder.SteeringDiscount.SetTextColor(HelperMethods.GetColor(Resource.Color.fd_light_purple, context));
                    if (timeslot.PremiumSlot)
                    {
                        holder.AvailabilityText.SetTextColor(HelperMethods.GetColor(Resource.Color.fd_light_orange, null));
                    }
                    else
                    {
                        holder.AvailabilityText.SetTextColor(HelperMethods.GetColor(Resource.Color.fd_dark_purple, null));
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors while binding are only logged, and the row is returned as it is.
                InsightsHelper.Warn(ex);
            }

            return convertView;

        }

    }
}
