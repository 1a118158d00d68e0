// Stand-in for the shop's mobile API server, which can't be had here: delivery timeslots (standard and express), reserving one at checkout or ahead, the next express slot.
using BELLERIA.Data;

namespace ApiServer
{
	public static class TimeslotRoutes
	{
		public static void Map(Api api)
		{
			// The app leaves {addrId} empty when no address is chosen: those paths answer too.
			api.On<AccountTimeslotsRequest>(call => Slots(call, call.Route("addrId"), call.Request.timeslotId));
			api.On<AccountTimeslotsRequest>("/{username}/account/timeslots/timezone/", call => Slots(call, null, call.Request.timeslotId));
			api.On<AccountTimeslotsFdrRequest>(call => Slots(call, call.Route("addrId"), 0));
			api.On<AccountTimeslotsFdrRequest>("/{username}/account/timeslots/", call => Slots(call, null, 0));

			api.On<AccountTimeslotsReserveRequest>(call =>
			{
				var cart = call.Session.Cart;
				var address = AddressRoutes.Find(call, cart.AddressId);
				if (address == null)
					return Error<AccountTimeslotsReserveResponse>("deliveryAddress", "Please choose a delivery address before you choose a delivery time.");
				long.TryParse(call.Route("timeslotid"), out var id);
				var error = CheckSlot(call, address, id == 0 ? call.Request.DeliveryTimeslotId : id, out var slot);
				if (error != null)
					return Error<AccountTimeslotsReserveResponse>(ApiErrors.InvalidReservation, error);
				cart.TimeslotId = slot.Id;
				return new AccountTimeslotsReserveResponse { Notice = ReservationNotice(slot) };
			});

			// A reservation ahead of checkout, kept on the account (upcoming deliveries).
			api.On<AccountTimeslotCTReserveRequest>(call =>
			{
				if (call.User == null)
					return SignInFirst<AccountTimeslotCTReserveResponse>();
				long.TryParse(call.Request.AddressId, out var addressId);
				var address = AddressRoutes.Find(call, addressId);
				if (address == null)
					return Error<AccountTimeslotCTReserveResponse>("deliveryAddress", "Please choose one of your delivery addresses.");
				var error = CheckSlot(call, address, call.Request.DeliveryTimeslotId, out var slot);
				if (error != null)
					return Error<AccountTimeslotCTReserveResponse>(ApiErrors.InvalidReservation, error);
				call.User.ReservedTimeslotId = slot.Id;
				call.User.ReservedAddressId = addressId;
				return new AccountTimeslotCTReserveResponse { Notice = ReservationNotice(slot) };
			});

			// The end of the next express window that can be had, read by the express toggle.
			api.On<GetNextAvailableTimeslotRequest>(call =>
			{
				var next = SlotsFor(call, null, true).FirstOrDefault(s => !s.Full && !s.Unavailable);
				if (next == null)
					return new GetNextAvailableTimeslotResponse();
				return new GetNextAvailableTimeslotResponse
				{
					end = next.End.ToString("yyyy-MM-ddTHH:mm:ss"),
					endDate = new DateTimeOffset(next.End).ToUnixTimeMilliseconds(),
				};
			});
		}

		static FdResponse Slots<T>(Call<T> call, string addrId, long onlyId)
		{
			long.TryParse(addrId, out var id);
			var address = AddressRoutes.Find(call, id == 0 ? call.Session.Cart.AddressId : id);
			if (address == null)
				return Error<AccountTimeslotsResponse>("deliveryAddress", "Please choose a delivery address to see delivery times.");
			if (!Shop.Delivers(address.PostalCode))
				return Error<AccountTimeslotsResponse>(ApiErrors.DeliveryAddressInvalid, "We don't deliver to " + address.PostalCode + " yet.");

			var express = call.Session.ExpressContextEnabled;
			var slots = express && !Shop.ExpressReaches(address.PostalCode) ? new List<Timeslot>() : SlotsFor(call, address, express);
			if (onlyId != 0)
				slots = slots.Where(s => s.Id == onlyId).ToList();
			var cart = call.Session.Cart;
			var restrictions = new List<Restriction>();
			if (express && !Shop.ExpressReaches(address.PostalCode))
				restrictions.Add(new Restriction { Errors = "EXPRESS", Message = "Express delivery doesn't reach this address yet." });
			if (cart.Lines.Any(l => call.Catalog.Product(l.ProductId)?.Alcoholic == true))
				restrictions.Add(new Restriction { Errors = "ALCOHOL", Message = "Alcohol can't be delivered before 9 am." });
			foreach (var slot in slots)
				slot.Selected = slot.Id == cart.TimeslotId;
			return new AccountTimeslotsResponse
			{
				EligibleForPreReservation = call.User != null,
				DeliveryTimeslots = new DeliveryTimeslots
				{
					TimeSlots = slots,
					SelectedTimeslotId = slots.Any(s => s.Id == cart.TimeslotId) ? cart.TimeslotId : null,
					ReservedTimeslotId = slots.Any(s => s.Id == call.User?.ReservedTimeslotId) ? call.User.ReservedTimeslotId : null,
					ShowPremiumSlots = true,
					ShowDPTermsAndConditions = call.Catalog.DeliveryPasses.Count > 0,
					MinOrderReqd = CartRoutes.Subtotal(call, cart) < Shop.OrderMinimum,
					Restrictions = restrictions,
				},
			};
		}

		/// <summary>
		/// The windows still open (cutoff ahead) over the next days, or the next express windows.
		/// </summary>
		public static List<Timeslot> SlotsFor<T>(Call<T> call, Address address, bool express)
		{
			var zone = Shop.Zone;
			var now = call.State.Now;
			var today = TimeZoneInfo.ConvertTimeFromUtc(now, zone).Date;
			var ids = new List<long>();
			if (express)
			{
				var hour = TimeZoneInfo.ConvertTimeFromUtc(now, zone).Hour + 1;
				for (var i = 0; i < Shop.ExpressWindows; i++)
					if (hour + i >= Shop.ExpressFirstHour && hour + i < Shop.ExpressLastHour)
						ids.Add(IdOf(today, hour + i, true));
			}
			else
			{
				for (var day = 0; day < Shop.DaysAhead; day++)
					foreach (var hour in Shop.WindowStartHours)
						ids.Add(IdOf(today.AddDays(day), hour, false));
			}
			var subtotal = CartRoutes.Subtotal(call, call.Session.Cart);
			return ids.Select(id => Slot(call, id, subtotal)).Where(s => s != null && s.CutoffDate.ToUniversalTime() > now).ToList();
		}

		static long IdOf(DateTime day, int hour, bool express)
		{
			return (day.Year * 1000000L + day.Month * 10000 + day.Day * 100 + hour) * 10 + (express ? 1 : 0);
		}

		/// <summary>
		/// The timeslot with this id as the app reads it: times as instants in the device's time
		/// (the app shows them in the delivery zone), full when booked up for others.
		/// </summary>
		public static Timeslot Slot<T>(Call<T> call, long id, decimal? subtotal = null)
		{
			var express = id % 10 == 1;
			var n = id / 10;
			var hour = (int)(n % 100);
			n /= 100;
			DateTime wall;
			try { wall = new DateTime((int)(n / 10000), (int)(n / 100 % 100), (int)(n % 100), hour, 0, 0); }
			catch (ArgumentOutOfRangeException) { return null; }
			if (!express && !Shop.WindowStartHours.Contains(hour) || express && (hour < Shop.ExpressFirstHour || hour >= Shop.ExpressLastHour))
				return null;

			var start = TimeZoneInfo.ConvertTimeToUtc(wall, Shop.Zone);
			var hours = express ? 1 : Shop.WindowHours;
			var cutoff = express ? start.AddMinutes(-30) : start.AddHours(-Shop.CutoffHoursBefore);
			// Some windows are closed (a route not run) and some fill up from the start; others
			// fill as orders come.
			var seed = (wall.DayOfYear * 31 + hour) % 11;
			var capacity = seed == 3 ? 0 : Shop.SlotCapacity;
			var booked = call.State.Accounts.Values.Where(a => a != call.User).Sum(a => a.Orders.Count(o => !o.Canceled && o.Slot?.Id == id) + (a.ReservedTimeslotId == id ? 1 : 0));
			var premium = !express && hour >= 19;
			var total = subtotal ?? CartRoutes.Subtotal(call, call.Session.Cart);
			return new Timeslot
			{
				Id = id,
				Start = start.ToLocalTime(),
				End = start.AddHours(hours).ToLocalTime(),
				CutoffDate = cutoff.ToLocalTime(),
				TimeslotDuration = hours * 60,
				Full = booked >= capacity,
				SoldOut = booked >= capacity,
				Unavailable = !express && seed == 7,
				PremiumSlot = premium,
				PremiumAmount = premium ? Shop.PremiumFee : 0,
				DeliveryFee = express ? Shop.ExpressFee : Shop.DeliveryFee,
				AlcoholRestricted = hour < 9,
				IsEarlyAM = hour < 9,
				MinOrderAmt = Shop.OrderMinimum,
				MinOrderMet = total >= Shop.OrderMinimum,
				MinOrderSlot = true,
				MinOrderMessage = total >= Shop.OrderMinimum ? null : string.Format("Orders must be at least {0:$0.00}.", Shop.OrderMinimum),
				SameDaySlot = wall.Date == TimeZoneInfo.ConvertTimeFromUtc(call.State.Now, Shop.Zone).Date,
				MidWeekDlvPassApplicable = wall.DayOfWeek >= DayOfWeek.Tuesday && wall.DayOfWeek <= DayOfWeek.Thursday,
				IsFdxSlot = true,
			};
		}

		/// <summary>
		/// Until when the reservation holds (the window's cutoff), as the app parses it:
		/// "Tue Jun 04 15:30:00 EDT 2025".
		/// </summary>
		static Notice ReservationNotice(Timeslot slot)
		{
			var end = Wall(slot.CutoffDate);
			var zone = Shop.Zone.IsDaylightSavingTime(end) ? "EDT" : "EST";
			return new Notice { ReservationEndTime = end.ToString("ddd MMM dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + " " + zone + " " + end.Year };
		}

		public static bool IsExpress(long id) => id % 10 == 1;

		/// <summary>
		/// Why the slot can't be reserved for this address now, or null when it can.
		/// </summary>
		public static string CheckSlot<T>(Call<T> call, Address address, long id, out Timeslot slot)
		{
			slot = Slot(call, id);
			if (slot == null)
				return "That delivery time doesn't exist. Please choose another.";
			if (!Shop.Delivers(address.PostalCode))
				return "We don't deliver to " + address.PostalCode + " yet.";
			if (IsExpress(id) && !Shop.ExpressReaches(address.PostalCode))
				return "Express delivery doesn't reach this address. Please choose a standard delivery time.";
			if (slot.CutoffDate.ToUniversalTime() <= call.State.Now)
				return "Your timeslot reservation has expired. Please choose another delivery time.";
			if (slot.Unavailable)
				return "That delivery time is not available. Please choose another.";
			// The order being modified keeps its own window even when the window filled since.
			var modifying = call.User?.Orders.FirstOrDefault(o => o.Id == call.User.ModifyingOrderId);
			if (slot.Full && modifying?.Slot?.Id != id)
				return "That delivery time is full. Please choose another.";
			return null;
		}

		/// <summary>
		/// "9am - 11am", as the app writes a window.
		/// </summary>
		public static string Range(Timeslot slot)
		{
			var start = Wall(slot.Start);
			var end = Wall(slot.End);
			return (start.ToString(start.Minute == 0 ? "htt" : "h:mmtt") + " - " + end.ToString(end.Minute == 0 ? "htt" : "h:mmtt")).ToLowerInvariant();
		}

		/// <summary>
		/// The delivery zone's wall clock, sent as it is (the app shows these fields unconverted).
		/// </summary>
		public static DateTime Wall(DateTime instant)
		{
			return DateTime.SpecifyKind(TimeZoneInfo.ConvertTime(instant, Shop.Zone), DateTimeKind.Unspecified);
		}

		public static T Error<T>(string code, string message) where T : FdResponse, new() => Api.Error<T>(code, message);

		public static T SignInFirst<T>() where T : FdResponse, new() => Api.Error<T>(ApiErrors.AuthenticationError, "Please sign in first.");
	}
}
