// Stand-in for the shop's mobile API server, which can't be had here: placing the order (or saving a modified one) from the cart, with the checks the app answers to.
using BELLERIA.Data;

namespace ApiServer
{
	public static class CheckoutRoutes
	{
		public static void Map(Api api)
		{
			api.On<SubmitOrderRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<SubmitOrderResponse>();
				if (call.Request.DlvPassCart)
					return DeliveryPassRoutes.SubmitPassCart(call);
				return Submit(call);
			});
		}

		public static SubmitOrderResponse Fail(string code, string message)
		{
			return Passed(Api.Error<SubmitOrderResponse>(code, message));
		}

		/// <summary>
		/// The alcohol checks passed unless said otherwise (the app reads a false one as the
		/// reason an order was refused).
		/// </summary>
		public static SubmitOrderResponse Passed(SubmitOrderResponse response)
		{
			response.AgeVerified = response.AddressValidForAlcohol = response.TimeSlotValidForAlcohol = true;
			return response;
		}

		static SubmitOrderResponse Submit(Call<SubmitOrderRequest> call)
		{
			var user = call.User;
			var cart = user.Cart;
			var catalog = call.Catalog;
			var lines = CartRoutes.Ordered(call, cart);
			if (lines.Count == 0)
				return Fail("ERR_CART_EMPTY", "Your cart is empty.");
			var address = AddressRoutes.Find(call, cart.AddressId);
			if (address == null)
				return Fail("ERR_NO_DELIVERY_ADDRESS", "Please choose a delivery address.");
			if (cart.TimeslotId == null)
				return Fail("ERR_NO_TIMESLOT", "Please choose a delivery time.");
			var slotError = TimeslotRoutes.CheckSlot(call, address, cart.TimeslotId.Value, out var slot);
			if (slotError != null)
				return Fail(ApiErrors.InvalidReservation, slotError);
			var payment = user.Payments.FirstOrDefault(p => p.Id == cart.PaymentId);
			if (payment == null)
				return Fail("ERR_NO_PAYMENT_METHOD", "Please choose a payment method.");
			if (PaymentRoutes.Expired(call, payment))
				return Fail(ApiErrors.CreditCardFailedUponCheckout, "Your card ending in " + payment.MaskedAccountNumber?.Substring(Math.Max(0, payment.MaskedAccountNumber.Length - 4)) + " has expired. Please update it or choose another payment method.");
			var subtotal = CartRoutes.Subtotal(call, cart);
			if (subtotal < Shop.OrderMinimum)
				return Fail(ApiErrors.OrderMinimum, string.Format("Your subtotal is {0:$0.00}: orders must be at least {1:$0.00}.", subtotal, Shop.OrderMinimum));

			if (lines.Any(l => catalog.Product(l.ProductId).Alcoholic))
			{
				if (!user.AgeVerified)
				{
					var response = Fail("didnot_agree", "Please confirm that you are 21 or older to buy wine, beer or spirits.");
					response.AgeVerified = false;
					return response;
				}
				if (!string.Equals(address.State, Shop.AlcoholState, StringComparison.OrdinalIgnoreCase))
				{
					var response = Fail(ApiErrors.AlcoholDeliveryAreaRestriction, "Sorry, alcohol can't be delivered outside New York State. Remove it or choose another address.");
					response.AddressValidForAlcohol = false;
					return response;
				}
				if (slot.AlcoholRestricted)
				{
					var response = Fail("ERR_ALCOHOL_TIMESLOT", "Sorry, alcohol can't be delivered before 9 am. Remove it or choose a later delivery time.");
					response.TimeSlotValidForAlcohol = false;
					return response;
				}
			}

			var shortages = Shortages(call, lines);
			if (shortages.Count > 0)
			{
				var response = Fail(ApiErrors.ATPError, "Some items in your cart are short of stock.");
				response.UnavaialabilityData = UnavailabilityOf(call, shortages);
				return response;
			}

			// All checks passed: the order is placed (or the one being modified saved).
			var totals = CartRoutes.Totals(call, cart);
			var detail = CartRoutes.Detail(call, cart);
			var order = user.ModifyingOrderId is long modifying ? user.Orders.First(o => o.Id == modifying) : null;
			if (order != null)
			{
				OrderRoutes.Restock(call, order.Lines);
				foreach (var taken in order.CreditsTaken)
					taken.Key.Remaining += taken.Value;
				order.CreditsTaken.Clear();
				order.ModifyCount++;
			}
			else
			{
				order = new PlacedOrder { Id = call.State.NextId(), PlacedAt = call.State.Now };
				user.Orders.Add(order);
			}
			order.Lines = lines.Select(l => new CartLine { Id = l.Id, ProductId = l.ProductId, SalesUnit = l.SalesUnit, Quantity = l.Quantity }).ToList();
			order.Tip = cart.Tip;
			order.Donation = cart.Donation;
			order.PromoCode = totals.Discounts.Any(d => d.Type == DiscountType.PROMO && d.Amount > 0) ? cart.PromoCode : null;
			order.ClippedCoupons = totals.Discounts.Where(d => d.Label == "Coupon").Select(d => d.Code).ToList();
			order.AddressId = address.Id ?? 0;
			order.Address = address.Clone();
			order.PaymentId = payment.Id;
			order.Payment = payment.Clone();
			order.Slot = slot;
			order.Express = TimeslotRoutes.IsExpress(slot.Id);
			order.Detail = detail;
			detail.OrderNumber = order.Id;
			foreach (var line in order.Lines)
				if (call.State.Stock.ContainsKey(line.ProductId))
					call.State.Stock[line.ProductId] -= line.Quantity;
			var credit = totals.Credit;
			foreach (var issued in user.Credits.Where(c => c.Remaining > 0))
			{
				var take = Math.Min(credit, issued.Remaining);
				if (take <= 0)
					break;
				issued.Remaining -= take;
				credit -= take;
				order.CreditsTaken.Add(new KeyValuePair<IssuedCredit, decimal>(issued, take));
			}
			if (totals.PlanBought != null)
				DeliveryPassRoutes.Start(call, totals.PlanBought, order.Id);

			// The next cart holds what the order left (not for express), keeping the address and payment method chosen.
			var next = user.ModifyingOrderId != null ? user.CartBeforeModify ?? new CartState() : new CartState();
			next.Lines.AddRange(cart.Lines.Where(l => catalog.Product(l.ProductId) != null && !lines.Contains(l)));
			next.AddressId ??= cart.AddressId;
			next.PaymentId ??= cart.PaymentId;
			next.ClippedCoupons.RemoveAll(order.ClippedCoupons.Contains);
			user.Cart = next;
			user.CartBeforeModify = null;
			user.ModifyingOrderId = null;
			if (user.ReservedTimeslotId == slot.Id)
				user.ReservedTimeslotId = user.ReservedAddressId = null;

			return Passed(new SubmitOrderResponse
			{
				OrderNumber = order.Id,
				OrderDetails = OrderRoutes.DetailOf(call, order),
				ModificationCutoffTime = slot.CutoffDate,
			});
		}

		/// <summary>
		/// Lines asking for more than is in stock (counting back what the order being modified holds).
		/// </summary>
		static List<(CartLine Line, decimal Available)> Shortages(Call<SubmitOrderRequest> call, List<CartLine> lines)
		{
			var held = call.User.Orders.FirstOrDefault(o => o.Id == call.User.ModifyingOrderId)?.Lines ?? new List<CartLine>();
			var shortages = new List<(CartLine, decimal)>();
			foreach (var group in lines.GroupBy(l => l.ProductId))
			{
				var product = call.Catalog.Product(group.Key);
				var available = CartRoutes.InStock(call, product) + (product.Available ? held.Where(l => l.ProductId == group.Key).Sum(l => l.Quantity) : 0);
				foreach (var line in group)
				{
					if (line.Quantity > available)
						shortages.Add((line, Math.Max(0, Math.Floor(available))));
					available = Math.Max(0, available - line.Quantity);
				}
			}
			return shortages;
		}

		/// <summary>
		/// The short lines as the ATP page reads them: what can be had, and alternatives from the
		/// same category when there are some.
		/// </summary>
		static UnavailabilityData UnavailabilityOf(Call<SubmitOrderRequest> call, List<(CartLine Line, decimal Available)> shortages)
		{
			var replaceable = new List<ReplaceLineItem>();
			var nonReplaceable = new List<ReplaceLineItem>();
			var items = new List<UnavailabilityItem>();
			foreach (var (line, available) in shortages)
			{
				var product = call.Catalog.Product(line.ProductId);
				var alternatives = call.Catalog.Products
					.Where(p => p.CatId == product.CatId && p.Id != product.Id && CartRoutes.InStock(call, p) > 0 && !call.User.Cart.Lines.Any(l => l.ProductId == p.Id))
					.Take(3)
					.Select(p => new ProductConfiguration.ProductId { Id = p.Id, CategoryId = p.CatId, Sku = new ProductConfiguration.Sku { Code = p.Sku } })
					.ToList();
				var item = new ReplaceLineItem
				{
					CartLineId = line.Id.ToString(),
					AvailableQuantity = available,
					RecommendedProducts = alternatives,
					Description = product.Name + (available > 0 ? string.Format(": only {0} left", available) : ": out of stock"),
				};
				(alternatives.Count > 0 ? replaceable : nonReplaceable).Add(item);
				items.Add(new UnavailabilityItem
				{
					Quantity = line.Quantity,
					Description = product.Name,
					ConfigurationDesc = CartRoutes.UnitOf(product, line.SalesUnit).Name,
					InStock = available.ToString("0"),
					Error = new UnavailabilityError { ErrorCode = available > 0 ? "PARTIAL_AVAILABILITY" : "OUT_OF_STOCK", Message = item.Description },
				});
			}
			return new UnavailabilityData
			{
				Unavailability = new Unavailability { ReplaceableLines = replaceable, NonReplaceableLines = nonReplaceable, InvalidLines = new List<ReplaceLineItem>() },
				Groups = new List<UnavailabilityGroup> { new UnavailabilityGroup { Name = "Short of stock", Items = items } },
			};
		}
	}
}
