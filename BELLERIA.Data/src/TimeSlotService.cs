/*
 * Keeps one shared copy of the delivery timeslots for the current address, the slot the user has
 * picked, and the countdown warnings shown before that slot's cutoff. Reads go through
 * GetTimeslotsCached, which loads under a lock and sets CurrentTimeSlot from the selected or
 * reserved id in the reply. Logout, address changes, order submission and express context updates
 * all empty that cache, so the next read fetches again. Reserving a slot updates CurrentTimeSlot,
 * and each CurrentTimeSlotChanged rebuilds the warning times that
 * ShowTimeslotCountdownPopupWarnings compares against the clock on each call. A static two-minute
 * loop separately rechecks one tracked slot and announces a new next-available slot once it fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talvador.Core;
using System.Threading.Tasks;

namespace BELLERIA.Data
{
    public class TimeSlotService
    {
        /// <summary>
        /// Cached slot list. Null means "not loaded", and the next GetTimeslotsCached call fetches
        /// it again.
        /// </summary>
        public DeliveryTimeslots Timeslots;
        /// <summary>
        /// The slot the user has selected or reserved. It is set from the cached ids or by
        /// ReserveTimeslot, and cleared by cache clears, by RefreshTimeslots when the slot
        /// disappears, and on expiry.
        /// </summary>
        public Timeslot CurrentTimeSlot;
        /// <summary>
        /// Slot watched by TimeslotUpdateThread; while it is null, the loop does nothing.
        /// </summary>
        public static Timeslot NextAvailableTimeslotFK = null;

        /// <summary>
        /// Called when a reservation reply carries a "deliveryAddress" error. If its response has
        /// errors, that response is returned as-is and no retry happens.
        /// </summary>
        public Func<Task<FdResponse>> ReserveFailureHandler;

        /// <summary>
        /// Text returned by SelectedTimeslotStringValue; null when no date was given.
        /// </summary>
        string _oneTimeReservationDetail;

        public event Action CurrentTimeSlotChanged;
        public static event Action<bool> NextTimeSlotChanged;

        /// <summary>
        /// The constructor is private, so the event subscriptions below run exactly once, on first
        /// use of this instance.
        /// </summary>
        public static readonly TimeSlotService Instance = new TimeSlotService();

		/// <summary>
		/// Single permit, so only one load runs at a time; callers that wait then reuse the list
		/// the first caller loaded.
		/// </summary>
		readonly System.Threading.SemaphoreSlim loadLock = new System.Threading.SemaphoreSlim(1);

		bool OnTheWagon = true;

        /// <summary>
        /// Moments at which a countdown popup is due (cutoff minus 10, 20 or 30 minutes). It is
        /// rebuilt on each slot change, and entries are removed once shown.
        /// </summary>
        List<DateTime> WarningTimes;
        /// <summary>
        /// Ensures the under-five-minute warning fires once per slot; UpdateWarningTimes resets it.
        /// </summary>
        public bool IsFinalWarning;
        public Action<string> ShowCountdownWarning;

        /// <summary>
        /// A flag to identify whether the user is eligible for pre-reservation
        /// </summary>
        public Boolean EligibleForPreReservation { get; set; }

        /// <summary>
        /// Each handler empties the cache, because a list fetched for another session, address or
        /// context no longer applies. The last three handlers catch and log exceptions so nothing
        /// thrown here reaches the service raising the event.
        /// </summary>
        TimeSlotService()
        {
            AccountService.Instance.OnLogoutAction += () =>
            {
                ClearTimeslotCache();
            };

            AddressService.Instance.CurrentAddressChanged += () =>
            {
                try
                {
                    //old address pre reserved timeslot shouldn't be there.
                    ClearTimeslotCache();
                }
                catch (Exception ex)
                {
                    Log.Exception(ex, "TimeSlotService on CurrentAddressChanged");
                }
            };

            OrderService.Instance.OrderSubmitted += () =>
            {
                try
                {
                    //re: Order complete, switch back to old session.
                    ClearTimeslotCache();
                    DatabaseService.SwitchCatalogIfNeeded();
                }
                catch (Exception ex)
                {
                    Log.Exception(ex, "TimeSlotService on OrderSubmitted");
                }
            };

            ExpressService.Instance.OnExpressContextUpdated += (b) => {
                try {
                    ClearTimeslotCache();
                } catch (Exception e) {
                    Log.Exception(e, "TimeSlotService OnExpressContextUpdated");
                }
            };

            // Ties the warning schedule to every change of the current slot, including changes
            // made inside GetTimeslotsCached.
            CurrentTimeSlotChanged += UpdateWarningTimes;
        }

        /// <summary>
        /// The outer check skips the lock when a list is already cached. The inner check lets a
        /// caller that waited on the lock reuse a list another caller just loaded. CurrentTimeSlot
        /// is only recomputed when a load path runs; a plain cache hit leaves it untouched.
        /// </summary>
        public async Task<DeliveryTimeslots> GetTimeslotsCached(bool forceRefresh = false)
        {
            if (Timeslots == null || forceRefresh)
            {
                await loadLock.WaitAsync();
				// Clearing after taking the lock means a failed fetch (GetTimeslots returning
				// null) leaves the cache empty rather than holding the old list.
				if (forceRefresh) { Timeslots = null; }
				try
                {
                    if (Timeslots == null || forceRefresh)
                    {
						Timeslots = await GetTimeslots();
                    }

                    if (Timeslots != null)
                    {
                        // The selected id wins over the reserved id. If the id is not in the list,
                        // CurrentTimeSlot becomes null, and the change event still fires.
                        if (Timeslots.SelectedTimeslotId != null)
                        {
                            var selectedTimeslotCollection = Timeslots.TimeSlots.Where(x => x.Id == Timeslots.SelectedTimeslotId);
                            CurrentTimeSlot = (selectedTimeslotCollection != null && selectedTimeslotCollection.Count() > 0) ? selectedTimeslotCollection.ElementAt(0) : null;
                            if (CurrentTimeSlotChanged != null)
                                CurrentTimeSlotChanged();
                        }
                        else if (Timeslots.ReservedTimeslotId != null)
                        {
                            var reservedTimeslotCollection = Timeslots.TimeSlots.Where(x => x.Id == Timeslots.ReservedTimeslotId);
                            CurrentTimeSlot = (reservedTimeslotCollection != null && reservedTimeslotCollection.Count() > 0) ? reservedTimeslotCollection.ElementAt(0) : null;
                            if (CurrentTimeSlotChanged != null)
                                CurrentTimeSlotChanged();
                        }
                    }
                }
                finally
                {
                    // Released in finally so a thrown request cannot leave later loads waiting
                    // forever.
                    loadLock.Release();
                }
            }

            return Timeslots;
        }

        /// <summary>
        /// Runs forever as async void. Every two minutes, if an address and a tracked slot exist,
        /// it asks the server about that slot.
        /// </summary>
        public static async void TimeslotUpdateThread()
        {
            while (true)
            {
                await Task.Delay(TimeSpan.FromMinutes(2));
                if (AddressService.Instance.CurrentAddress == null || NextAvailableTimeslotFK == null)
                {
                    continue;
                }

                await GetMostRecentTimeslotForId(NextAvailableTimeslotFK.Id);
            }
        }

        /// <summary>
        /// Requests slots filtered to this id. Only when the slot comes back Full does it recompute
        /// the next available slot and raise NextTimeSlotChanged with true; UpdateWarningTimes
        /// raises it with false.
        /// </summary>
        static async Task GetMostRecentTimeslotForId(long id)
        {
            var response = await FdApiClient.Instance.GetResponse<AccountTimeslotsResponse>(new AccountTimeslotsRequest() { timeslotId = id, excludeaddr = true });
            var timeslot = response?.DeliveryTimeslots?.TimeSlots?.FirstOrDefault(t => t.Id == id);

            if(timeslot != null && timeslot.Full)
            {
                await Instance.NextAvailableTimeslot();
                NextTimeSlotChanged?.Invoke(true);
            }
        }

		/// <summary>
		/// Nulling the list forces the next read to reload. Passing removeCurrentSlot false keeps
		/// the user's chosen slot across the reload.
		/// </summary>
		public void ClearTimeslotCache(bool invokeEvent = true, bool removeCurrentSlot = true)
		{
			Timeslots = null;
			if (removeCurrentSlot)
			{
				CurrentTimeSlot = null;
			}
		}

        /// <summary>
        /// Forces a reload, then drops CurrentTimeSlot if its id is missing from the new list.
        /// GetTimeslotForId reads the list just cached, so no second request is sent. The change
        /// event is raised whether or not anything changed.
        /// </summary>
        public async void RefreshTimeslots()
        {
			Timeslots = await GetTimeslotsCached(true);

			if (CurrentTimeSlot != null && await GetTimeslotForId(CurrentTimeSlot.Id) == null)
			{
				CurrentTimeSlot = null;
			}

            CurrentTimeSlotChanged?.Invoke();
        }

        /// <summary>
        /// Falls back to the current address when none is passed. Any error in the reply yields
        /// null, and EligibleForPreReservation is only updated on success.
        /// </summary>
        public async Task<DeliveryTimeslots> GetTimeslots( Int64? addrId = null, String source = null)
        {
			if (AddressService.Instance.CurrentAddress?.Id != null && addrId == null)
			{
				addrId = AddressService.Instance.CurrentAddress.Id;
			}

            var response = await GetTimeslotsResponse(addrId, source);
            if (response.HasErrors)
            {
                //there may not be addresses to get slots for

                return null;
            }

            EligibleForPreReservation = response.EligibleForPreReservation;

            return response.DeliveryTimeslots;
        }

		public async Task<Timeslot> GetTimeslot(long timeslotId)
		{
			var timeslots = await GetTimeslotsCached();

			return timeslots?.TimeSlots?.FirstOrDefault(t => t.Id == timeslotId);
		}

        /// <summary>
        /// A null source or "Checkout" gives CHECKOUT_TIMESLOTS; any other source gives
        /// RESERVE_TIMESLOTS for ChefTable accounts and CHECK_AVAILABLE_TIMESLOTS otherwise. For
        /// example, source "Cart" with ChefTable true gives RESERVE_TIMESLOTS. addId only chooses
        /// between the reservation-address request and the normal one and is not placed in either.
        /// </summary>
        public async Task<AccountTimeslotsResponse> GetTimeslotsResponse(Int64? addId = null, String source = null, String timezone = null, Boolean excludeaddr = true )
        {
            String timeslotContext;
            if (source != null && !source.Equals("Checkout"))
            {
                if (AccountService.Instance.ChefTable)
                {
                    timeslotContext = "RESERVE_TIMESLOTS";
                }
                else
                {
                    timeslotContext = "CHECK_AVAILABLE_TIMESLOTS";
                }
            }
            else
            {
                timeslotContext = "CHECKOUT_TIMESLOTS";
            }

            if (addId == AddressService.Instance.ReservationAddressId)
            {
                return await FdApiClient.Instance.GetResponse<AccountTimeslotsResponse>(new AccountTimeslotsForReservationRequest() { timezone = timezone, excludeaddr = excludeaddr, timeslotContext = timeslotContext });
            }
            else
            {
                return await FdApiClient.Instance.GetResponse<AccountTimeslotsResponse>(new AccountTimeslotsRequest() { timezone = timezone, excludeaddr = excludeaddr, timeslotContext = timeslotContext });
            }
        }

        public async Task<AccountTimeslotsResponse> GetTimeslotsFdrResponse(Int64? addId = null)
        {
            return await FdApiClient.Instance.GetResponse<AccountTimeslotsResponse>(new AccountTimeslotsFdrRequest());
        }

        /// <summary>
        /// Relies on the server's list order: the first slot whose cutoff is still in the future
        /// and that is not unavailable wins. For a list [past cutoff, unavailable, open], the third
        /// slot is returned.
        /// </summary>
        public async Task<Timeslot> NextAvailableTimeslot()
        {
            var slots = await GetTimeslotsCached();
            if (slots == null || slots.TimeSlots == null)
                return null;

            //return "next available" (i.e. not unavailable and not yet past cutoff)
            var slot = slots.TimeSlots.FirstOrDefault(t => t.CutoffDate > DateTime.Now && !t.Unavailable);

            return slot;
        }

        /// <summary>
        /// With no open slot, an error response is built locally and no reservation request is
        /// sent.
        /// </summary>
        public async Task<FdResponse> ReserveNextAvailable()
        {
            var slot = await NextAvailableTimeslot();
            // Returns an error response when nothing is available.
            if (slot == null)
            {
                return new AccountTimeslotsReserveResponse()
                {
                    ErrorString = "No timeslot is available for this address. Please choose another."
                };
            }
            return await ReserveTimeslot(slot);
        }

        public ReservationDetail ReservationDetail { get; set; }

        internal void UpdateCTReservationDetail(ReservationDetail reservationDetail)
        {
            this.ReservationDetail = reservationDetail;
        }

        /// <summary>
        /// Returns an empty string unless both the reservation date and the time range are present.
        /// The complete format shows the weekday plus month/day; otherwise only the weekday
        /// precedes the range.
        /// </summary>
        public string DisplayValueForCTCustomer(bool isCompleteFormat = false)
        {
            string result = "";
            if (isCompleteFormat)
            {
                if (this.ReservationDetail?.CtreservationDateTime != null)
                {
                    if (this.ReservationDetail?.CtreservationTimeRange != null)
                        result = this.ReservationDetail.CtreservationDateTime.ToString("ddd MM/dd") + ", " + this.ReservationDetail.CtreservationTimeRange;
                }
            }
            else
            {
                if (this.ReservationDetail?.CtreservationDateTime != null)
                {
                    if (this.ReservationDetail?.CtreservationTimeRange != null)
                        result = this.ReservationDetail.CtreservationDateTime.ToString("ddd") + ", " + this.ReservationDetail.CtreservationTimeRange;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds "weekday M/d , range" (note the space before the comma). A null date clears the
        /// stored text even if a range was given.
        /// </summary>
        public void UpdateOneTimeReservationDetail(String reservationTimeRange, DateTime? reservationDateTime)
        {
            string dateStr = reservationDateTime.HasValue ? reservationDateTime.Value.ToString("ddd M/d") : null;

            if (dateStr != null)
            {
                this._oneTimeReservationDetail = dateStr + " , " + reservationTimeRange;
            }
            else
            {
                this._oneTimeReservationDetail = null;
            }
        }

        public string SelectedTimeslotStringValue()
        {
            return _oneTimeReservationDetail;
        }

		/// <summary>
		/// Missing or anonymous addresses get a local error. Chef-table reservations use the CT
		/// request only when an address id is given and the source is not "Checkout"; everything
		/// else uses the standard reserve request. After any "deliveryAddress" error (the local one
		/// included), the failure handler may run and the reservation is retried once.
		/// CurrentTimeSlot is set and the event raised whatever the outcome; the catalog and cart
		/// are only refreshed on success.
		/// </summary>
		public async Task<FdResponse> ReserveTimeslot(Timeslot slot, string addressId = null, string cmSource = null)
		{
		    FdResponse fdResponse;
		    // Missing and anonymous addresses are refused locally and never sent to the server.
		    if (AddressService.Instance.CurrentAddress == null || AddressService.Instance.CurrentAddress.IsAnonymousAddress)
		    {
				fdResponse = new FdResponse();
				fdResponse.Errors["deliveryAddress"] = "Can't reserve with anonymous address.";
			}
			else if (addressId != null && cmSource!= null && cmSource != "Checkout")
			{
				fdResponse = await FdApiClient.Instance.GetResponse<AccountTimeslotCTReserveResponse>(new AccountTimeslotCTReserveRequest(addressId, slot.Id));
			}
            else
			{
				fdResponse = await FdApiClient.Instance.GetResponse<AccountTimeslotsReserveResponse>(new AccountTimeslotsReserveRequest() { DeliveryTimeslotId = slot.Id });
			}

			if (fdResponse.Errors.ContainsKey("deliveryAddress") && ReserveFailureHandler != null)
			{
				ClearTimeslotCache();

				// The handler's own errors are returned directly, and no retry is attempted.
				var nextResult = await ReserveFailureHandler.Invoke();

				if (nextResult.HasErrors) { return nextResult; }

				// Reloads the slots, since the handler may have changed the address and with it
				// the valid slots.
				await GetTimeslotsCached(forceRefresh: true);

				//make sure they still have the slot
				if (Timeslots?.TimeSlots?.FirstOrDefault(t => t.Id == slot.Id) == null)
				{
					return new AccountTimeslotsReserveResponse()
					{
						ErrorString = "That timeslot is no longer available for this address. Please choose another."
					};
				}

				// Uses the same routing rule as the first attempt.
				if (addressId != null && cmSource != null && cmSource != "Checkout")
				{
					fdResponse = await FdApiClient.Instance.GetResponse<AccountTimeslotCTReserveResponse>(new AccountTimeslotCTReserveRequest(addressId, slot.Id));
				}
				else
				{
					fdResponse = await FdApiClient.Instance.GetResponse<AccountTimeslotsReserveResponse>(new AccountTimeslotsReserveRequest() { DeliveryTimeslotId = slot.Id });
				}
			}

			CurrentTimeSlot = slot;
			CurrentTimeSlotChanged?.Invoke();

			//BELLERIA-286 - update cart
			if (!fdResponse.HasErrors)
			{
				await DatabaseService.SwitchCatalogIfNeeded();
				await CartService.Instance.GetCartDetailCached(true);
			}

			return fdResponse;
		}

        /// <summary>
        /// Returns null, not an error response, when the id is not in the cached list.
        /// </summary>
        public async Task<FdResponse> ReserveTimeslot(long slotid)
        {
            var slot = await GetTimeslotForId(slotid);
            if (slot == null)
                return null;

            return await ReserveTimeslot(slot);
        }

		/// <summary>
		/// A null id matches no slot, so the result is null.
		/// </summary>
		public async Task<Timeslot> GetTimeslotForId(long? slotid)
		{
			DeliveryTimeslots slots = await GetTimeslotsCached();
			if (slots == null || slots.TimeSlots == null) { return null; }

			return slots.TimeSlots.Find(t => t.Id == slotid);
		}

        public event Action FinalWarningEvent;
        public event Action TimeslotExpiredEvent;
        /// <summary>
        /// Resets the schedule before awaiting, so readers meanwhile see an empty list. It loads
        /// the cache if needed and announces the next slot with false. Marks are added only if
        /// still ahead: with a cutoff 25 minutes away, cutoff−10 and cutoff−20 are added, and the
        /// 30-minute mark is skipped.
        /// </summary>
        async void UpdateWarningTimes()
        {
            WarningTimes = new List<DateTime>();
            IsFinalWarning = false;
            await this.NextAvailableTimeslot();
            NextTimeSlotChanged?.Invoke(false);
            if (CurrentTimeSlot == null)
                return;

            DateTime expiry = CurrentTimeSlot.CutoffDate;
            TimeSpan timeUntilExpiry = expiry - DateTime.Now;

            if (timeUntilExpiry > TimeSpan.FromMinutes(10.0))
            {
                WarningTimes.Add(expiry.AddMinutes(-10.0));
                if (timeUntilExpiry > TimeSpan.FromMinutes(20.0))
                {
                    WarningTimes.Add(expiry.AddMinutes(-20.0));
                    if (timeUntilExpiry > TimeSpan.FromMinutes(30.0))
                    {
                        WarningTimes.Add(expiry.AddMinutes(-30.0));
                    }
                }
            }
        }

        /// <summary>
        /// Works only from the clock at each call, so it must be called repeatedly for any popup to
        /// appear.
        /// </summary>
        public void ShowTimeslotCountdownPopupWarnings()
        {
            if (CurrentTimeSlot?.CutoffDate == null)
                return;

            DateTime now = DateTime.Now;
            TimeSpan timeLeft = CurrentTimeSlot.CutoffDate - now;


            // Final warning once the timeslot expires in less than five minutes.
            if ((!IsFinalWarning) && (timeLeft < TimeSpan.FromMinutes(5.0) && timeLeft > TimeSpan.FromMinutes(0.0)))
            {
                IsFinalWarning = true;
                MainThreadHelper.InvokeOnMainThreadIfRequired(() => {
                    FinalWarningEvent?.Invoke();
                    ShowCountdownWarning?.Invoke(string.Format("Notice:\nYou have {0} minutes left to complete your order", OrderService.ToCountdownString(timeLeft)));
                });
                return;
            }

            // This branch does not return, so the scheduled-mark check below still runs on the
            // same call.
            if (timeLeft <= TimeSpan.FromMinutes(0.0))
            {
                MainThreadHelper.InvokeOnMainThreadIfRequired(() => {
                    TimeslotExpiredEvent?.Invoke();
                    // Time to reset all the timeslot information.
                    CurrentTimeSlot = null;
                    CurrentTimeSlotChanged?.Invoke();
                    ShowCountdownWarning?.Invoke("Notice:\nYour selected timeslot is no longer available. Please select a new timeslot.");
                });
            }

            // On a List<DateTime>, FirstOrDefault gives DateTime.MinValue when no mark has passed;
            // null only arises when WarningTimes itself is null, hence both tests. With marks
            // [cutoff−10, cutoff−20] and 18 minutes left, cutoff−20 has passed, one popup shows,
            // and RemoveAll drops it so it never repeats.
            DateTime? popupTime = WarningTimes?.FirstOrDefault(t => t < now);
            if (popupTime == null || popupTime == DateTime.MinValue)
                return;

            MainThreadHelper.InvokeOnMainThreadIfRequired(() => {
                // Adds 15 seconds to the time shown in the message.
                ShowCountdownWarning?.Invoke(string.Format("Notice:\nYou have {0}left to complete your order", OrderService.ToCountdownString(timeLeft.Add(TimeSpan.FromSeconds(15.0)))));
            });
            WarningTimes.RemoveAll(t => t < now);
        }

        /// <summary>
        /// True when nothing is cached, when there are no delivery dates, or when any slot on the
        /// first returned date is Full. False otherwise, including when that date has no slots.
        /// </summary>
        public bool CheckIfUnAvailableTimeSlotPresent()
        {
            var before = false;

            if (Timeslots != null)
            {
                var sortedDates = Timeslots.GetAllDeliveryDates();

                if (sortedDates != null && sortedDates.Any())
                {
                    var ts = Timeslots.TimeSlotsForDate(sortedDates.FirstOrDefault());
                    if(ts != null && ts.Count > 0)
                    {
                        foreach (Timeslot tslot in ts)
                        {
                            if (tslot.Full)
                            {
                                before = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    before = true;
                }
            }
            else
            {
                before = true;
            }

            return before;
        }

        /// <summary>
        /// Analytics label. A full first slot gives "next window"; otherwise one to three full
        /// slots give "any window", and four or more give "any four windows". A null or empty list,
        /// or no full slots, gives "no". For example, five slots with only the second and fourth
        /// full give "any window".
        /// </summary>
        public String UnavailableTimeSlotAnalyticsValue(List<Timeslot> timeslots)
        {
            var nextWindow = "next window";
            var anyWindow = "any window";
            var anyFourWindows = "any four windows";
            var none = "no";

            if (timeslots != null && timeslots.Any())
            {
                if (timeslots.First().Full) return nextWindow;

                var full = timeslots.Where(ts => ts.Full).ToList();
                if (full.Any())
                {
                    if (full.Count <= 3) return anyWindow;
                    return anyFourWindows;
                }
            }
            return none;
        }

        public async Task<GetNextAvailableTimeslotResponse> GetNextAvailableTimeslot()
        {
            return await FdApiClient.Instance.GetResponse<GetNextAvailableTimeslotResponse>(new GetNextAvailableTimeslotRequest());
        }
    }
}
