// Stand-in for the shop's mobile API server, which can't be had here: the caller's orders (history, receipts, upcoming deliveries), tracking, cancelling and modifying an order.
using BELLERIA.Data;
using BELLERIA.Data.Requests.Orders;

namespace ApiServer
{
	public static class OrderRoutes
	{
		public static void Map(Api api)
		{
			api.On<OrderHistoryRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<OrderHistoryResponse>();
				var orders = call.User.Orders.OrderByDescending(o => o.PlacedAt).Select(o => OrderOf(call, o)).ToList();
				return new OrderHistoryResponse { Orders = orders, TotalResultCount = orders.Count };
			});

			api.On<OrderDetailsRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<OrderDetailsResponse>();
				var found = (call.Request.Orders ?? new List<long>()).Select(id => Find(call, id)).Where(o => o != null).ToList();
				if (found.Count == 0 && call.Request.Orders?.Count > 0)
					return Api.Error<OrderDetailsResponse>("ERR_ORDER_NOT_FOUND", "We couldn't find that order.");
				return new OrderDetailsResponse { Orders = found.Select(o => DetailOf(call, o)).ToList() };
			});

			api.On<OrderPendingRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<OrderPendingResponse>();
				return new OrderPendingResponse
				{
					Orders = call.User.Orders.Where(o => Modifiable(call, o)).OrderBy(o => o.Slot.Start).Select(o => OrderOf(call, o)).ToList(),
					Reservation = ReservationOf(call),
				};
			});

			api.On<TrackOrderRequest>(call =>
			{
				var order = Find(call, call.Request.OrderId);
				if (order == null || order.PassOnly)
				{
					var response = Api.Error<TrackOrderResponse>("ERR_ORDER_NOT_FOUND", "We couldn't find order #" + call.Request.OrderId + ".");
					response.Data = new OrderData { Id = call.Request.OrderId, Error = "We couldn't find order #" + call.Request.OrderId + "." };
					return response;
				}
				return new TrackOrderResponse { Data = TrackingOf(call, order) };
			});

			api.On<OrderCancelRequest>(call =>
			{
				var order = Find(call, long.TryParse(call.Route("orderid"), out var id) ? id : call.Request.OrderId);
				if (order == null || order.PassOnly)
					return Api.Error<OrderCancelResponse>("ERR_ORDER_NOT_FOUND", "We couldn't find that order.");
				if (!Modifiable(call, order))
					return Api.Error<OrderCancelResponse>("ERR_ORDER_NOT_CANCELABLE", "It's too late to cancel this order: it is " + StatusOf(call, order).ToLowerInvariant() + ".");
				if (call.User.ModifyingOrderId == order.Id)
					EndModify(call.User);
				order.Canceled = true;
				Restock(call, order.Lines);
				foreach (var taken in order.CreditsTaken)
					taken.Key.Remaining += taken.Value;
				order.CreditsTaken.Clear();
				return new OrderCancelResponse();
			});

			// The order's lines and choices become the cart until the change is saved or dropped.
			api.On<OrderModifyRequest>(call =>
			{
				var order = Find(call, long.TryParse(call.Route("orderid"), out var id) ? id : call.Request.OrderId);
				if (order == null || order.PassOnly)
					return Api.Error<OrderModifyResponse>("ERR_ORDER_NOT_FOUND", "We couldn't find that order.");
				if (!Modifiable(call, order))
					return Api.Error<OrderModifyResponse>("ERR_ORDER_NOT_MODIFIABLE", "It's too late to change this order: it is " + StatusOf(call, order).ToLowerInvariant() + ".");
				var user = call.User;
				if (user.ModifyingOrderId == null)
					user.CartBeforeModify = user.Cart;
				user.ModifyingOrderId = order.Id;
				user.Cart = new CartState
				{
					Lines = order.Lines.Select(l => new CartLine { Id = l.Id, ProductId = l.ProductId, SalesUnit = l.SalesUnit, Quantity = l.Quantity }).ToList(),
					Tip = order.Tip,
					Donation = order.Donation,
					PromoCode = order.PromoCode,
					ClippedCoupons = order.ClippedCoupons.ToList(),
					AddressId = order.AddressId,
					TimeslotId = order.Slot.Id,
					PaymentId = order.PaymentId,
				};
				return new OrderModifyResponse
				{
					ModificationCutoffTime = order.Slot.CutoffDate,
					ReservationDateTime = TimeslotRoutes.Wall(order.Slot.Start),
					ReservationTimeRange = TimeslotRoutes.Range(order.Slot),
					Show = !user.ModifyOverlayDismissed,
				};
			});

			api.On<OrderModifyCancelRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<OrderModifyCancelResponse>();
				EndModify(call.User);
				return new OrderModifyCancelResponse();
			});

			api.On<SetOverlayFalse>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<SetOverlayFalseResponse>();
				call.User.ModifyOverlayDismissed = true;
				return new SetOverlayFalseResponse();
			});
		}

		/// <summary>
		/// Back to the cart held before the modify began; the order stays as it was.
		/// </summary>
		public static void EndModify(Account user)
		{
			if (user.ModifyingOrderId == null)
				return;
			user.Cart = user.CartBeforeModify ?? new CartState();
			user.CartBeforeModify = null;
			user.ModifyingOrderId = null;
		}

		public static PlacedOrder Find<T>(Call<T> call, long id)
		{
			return call.User?.Orders.FirstOrDefault(o => o.Id == id) ?? call.User?.PassOrders.FirstOrDefault(o => o.Id == id);
		}

		public static void Restock<T>(Call<T> call, IEnumerable<CartLine> lines)
		{
			foreach (var line in lines)
				if (call.State.Stock.ContainsKey(line.ProductId))
					call.State.Stock[line.ProductId] += line.Quantity;
		}

		/// <summary>
		/// Where the order is, by the clock: submitted (changeable) until its cutoff, then
		/// processing, on its way during its window, delivered after.
		/// </summary>
		public static string StatusOf<T>(Call<T> call, PlacedOrder order)
		{
			if (order.Canceled)
				return OrderStatus.Cancelled;
			if (order.PassOnly)
				return OrderStatus.Delivered;
			var now = call.State.Now;
			if (now < order.Slot.CutoffDate.ToUniversalTime())
				return OrderStatus.Submitted;
			if (now < order.Slot.Start.ToUniversalTime())
				return OrderStatus.Processing;
			if (now < order.Slot.End.ToUniversalTime())
				return OrderStatus.Enroute;
			return OrderStatus.Delivered;
		}

		public static bool Modifiable<T>(Call<T> call, PlacedOrder order) => !order.PassOnly && StatusOf(call, order) == OrderStatus.Submitted;

		public static Order OrderOf<T>(Call<T> call, PlacedOrder order)
		{
			var status = StatusOf(call, order);
			return new Order
			{
				Id = order.Id,
				OrderDate = order.PlacedAt.ToLocalTime(),
				Status = status,
				Amount = order.Detail.EstimatedTotal,
				DeliveryTimeslot = order.Slot,
				PendingDeliveryOrder = status == OrderStatus.Submitted || status == OrderStatus.Processing || status == OrderStatus.Enroute,
				Shoppable = true,
				Modifiable = status == OrderStatus.Submitted,
				Trackable = status != OrderStatus.Cancelled,
				ExpressOrder = order.Express,
			};
		}

		public static OrderDetail DetailOf<T>(Call<T> call, PlacedOrder order)
		{
			return new OrderDetail
			{
				OrderNumber = order.Id,
				ModifyCount = order.ModifyCount,
				Status = StatusOf(call, order),
				ModificationCutoffTime = order.Slot?.CutoffDate ?? order.PlacedAt.ToLocalTime(),
				ReservationDateTime = order.Slot == null ? TimeslotRoutes.Wall(order.PlacedAt) : TimeslotRoutes.Wall(order.Slot.Start),
				ReservationTimeRange = order.Slot == null ? null : TimeslotRoutes.Range(order.Slot),
				Modifiable = Modifiable(call, order),
				DeliveryAddress = order.Address,
				PaymentMethod = order.Payment,
				CartDetail = order.Detail,
			};
		}

		static ReservationDetail ReservationOf<T>(Call<T> call)
		{
			var user = call.User;
			var slot = user.ReservedTimeslotId is long id ? TimeslotRoutes.Slot(call, id) : null;
			if (slot == null || slot.CutoffDate.ToUniversalTime() <= call.State.Now)
			{
				user.ReservedTimeslotId = user.ReservedAddressId = null;
				return null;
			}
			var address = user.Addresses.FirstOrDefault(a => a.Id == user.ReservedAddressId);
			return new ReservationDetail
			{
				CtreservationDateTime = TimeslotRoutes.Wall(slot.Start),
				CtreservationCutoffTime = TimeslotRoutes.Wall(slot.CutoffDate),
				CtreservationTimeRange = TimeslotRoutes.Range(slot),
				ReservationAddress = address,
				ReservationAddressId = user.ReservedAddressId,
				Address1 = address?.Street1,
				Apt = address?.Apartment,
			};
		}

		/// <summary>
		/// The tracking steps reached so far: placed, confirmed, packing, on its way, delivered.
		/// </summary>
		static OrderData TrackingOf<T>(Call<T> call, PlacedOrder order)
		{
			var status = StatusOf(call, order);
			var events = new List<OrderTrackingEvent>();
			void Step(string code, string description, DateTime at)
			{
				var wall = TimeslotRoutes.Wall(at);
				events.Add(new OrderTrackingEvent { Event_code = code, Event_description = description, Event_day = wall.ToString("ddd M/d"), Event_hour = wall.ToString("h:mm tt") });
			}
			Step(TrackingStatus.ProcessingOrder, "We received your order", order.PlacedAt);
			Step("CRO", "Your order is confirmed", order.PlacedAt);
			string code, description, text;
			var index = 1;
			if (status == OrderStatus.Cancelled)
			{
				code = TrackingStatus.OrderCanceled; description = "Order canceled"; text = "This order was canceled.";
				Step(code, description, call.State.Now);
			}
			else
			{
				code = TrackingStatus.OrderConfirmed; description = "Order confirmed"; text = "You can change this order until " + TimeslotRoutes.Wall(order.Slot.CutoffDate).ToString("h:mm tt ddd M/d") + ".";
				if (status != OrderStatus.Submitted)
				{
					Step(TrackingStatus.PackingOrder, "We're packing your order", order.Slot.CutoffDate);
					code = TrackingStatus.PackingOrder; description = "Packing your order"; text = "Our packing pros are putting your order together."; index = 2;
				}
				if (status == OrderStatus.Enroute || status == OrderStatus.Delivered)
				{
					Step(TrackingStatus.InTransit, "Your order is on its way", order.Slot.Start);
					code = TrackingStatus.InTransit; description = "On its way"; text = "Your order arrives by " + TimeslotRoutes.Wall(order.Slot.End).ToString("h:mm tt") + "."; index = 3;
				}
				if (status == OrderStatus.Delivered)
				{
					Step(TrackingStatus.OrderDelivered, "Delivered", order.Slot.End);
					code = TrackingStatus.OrderDelivered; description = "Delivered"; text = "Enjoy your groceries!"; index = 4;
				}
			}
			var address = order.Address ?? new Address();
			return new OrderData
			{
				Id = order.Id,
				Status = new OrderTrackingStatus { Code = code, Description = description, Additional_text = text },
				Events = events,
				Exceptions = new List<OrderTrackingException>(),
				Is_modifiable = status == OrderStatus.Submitted,
				Modify_text = status == OrderStatus.Submitted ? "Need to make changes? You can modify your order until " + TimeslotRoutes.Wall(order.Slot.CutoffDate).ToString("h:mm tt") + "." : null,
				AllowSelfCredit = status == OrderStatus.Delivered,
				First_Name = address.FirstName,
				Last_Name = address.LastName,
				Address1 = address.Street1,
				Apt = address.Apartment,
				City = address.City,
				State = address.State,
				Zip = address.PostalCode,
				Phone_number = address.ContactPhoneNumber?.PhoneFormatted,
				Special_instructions = address.Instructions,
				Progress_index = index,
			};
		}
	}
}
