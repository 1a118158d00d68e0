// Stand-in for the shop's mobile API server, which can't be had here: the caller's cart and its totals.
using BELLERIA.Data;

namespace ApiServer
{
	public static class CartRoutes
	{
		/// <summary>
		/// Most carts hold fewer distinct products than this.
		/// </summary>
		public const int UniqueSkuMaxLimit = 100;
		public const decimal MaxQuantity = 99;

		public static void Map(Api api)
		{
			api.On<CartGetDetailRequest>(call =>
			{
				var cart = call.Session.CartFor(call.Request.DlvPassCart);
				var response = new CartGetDetailResponse { CartDetail = Detail(call, cart), RecentlyAddedItems = cart.RecentlyAdded.ToList() };
				cart.RecentlyAdded.Clear();
				return response;
			});

			api.On<CartAddRequest>(call =>
			{
				// A plan added to the grocery cart begins with that order.
				if (call.Request.DlvPassCart || call.Catalog.DeliveryPasses.Any(p => p.Id == call.Request.ProductConfiguration?.Product?.Id))
					return DeliveryPassRoutes.AddToPassCart(call, call.Request.ProductConfiguration, call.Request.DlvPassCart);
				call.Session.PassCartInUse = false;
				var error = Add(call, call.Request.ProductConfiguration);
				return error == null ? new CartAddResponse() : Api.Error<CartAddResponse>(error.Value.Key, error.Value.Value);
			});

			api.On<CartAddMultipleRequest>(call =>
			{
				call.Session.PassCartInUse = false;
				var response = new CartAddMultipleResponse();
				foreach (var configuration in call.Request.ProductsConfiguration ?? new List<ProductConfiguration>())
				{
					var error = Add(call, configuration);
					if (error != null)
						response.Errors[error.Value.Key] = error.Value.Value;
				}
				if (response.Errors.Count > 0)
					response.Status = ResponseStatus.ERROR;
				return response;
			});

			api.On<CartUpdateRequest>(call =>
			{
				var cart = call.Session.Cart;
				var line = FindLine(cart, call.Request.CartLineId);
				var configuration = call.Request.ProductConfiguration;
				if (line == null)
					return Api.Error<CartUpdateResponse>("ERR_CART_LINE_NOT_FOUND", "This item is no longer in your cart.");
				if (configuration == null || configuration.Quantity == 0)
				{
					cart.Lines.Remove(line);
					return new CartUpdateResponse { CartDetail = Detail(call) };
				}
				var product = call.Catalog.Product(line.ProductId);
				var error = CheckQuantity(call, product, configuration.Quantity);
				if (error != null)
					return Api.Error<CartUpdateResponse>(error.Value.Key, error.Value.Value);
				line.Quantity = configuration.Quantity;
				line.SalesUnit = UnitOf(product, configuration.SalesUnit?.Name).Id;
				return new CartUpdateResponse { CartDetail = Detail(call) };
			});

			api.On<CartRemoveSingleItemRequest>(call =>
			{
				var cart = call.Session.CartFor(call.Session.PassCartInUse);
				var line = FindLine(cart, call.Route("cartId") ?? call.Request.CartItemId);
				if (line == null)
					return Api.Error<CartRemoveSingleItemResponse>("ERR_CART_LINE_NOT_FOUND", "This item is no longer in your cart.");
				cart.Lines.Remove(line);
				return new CartRemoveSingleItemResponse { CartDetail = Detail(call, cart) };
			});

			api.On<CartRemoveSelectedItemsRequest>(call =>
			{
				var ids = call.Request.Ids ?? new List<string>();
				var cart = call.Session.Cart;
				cart.Lines.RemoveAll(l => ids.Contains(l.Id.ToString()));
				return new CartRemoveSelectedItemsResponse { CartDetail = Detail(call) };
			});

			api.On<CartRemoveAllItemsRequest>(call =>
			{
				var cart = call.Session.CartFor(call.Session.PassCartInUse);
				cart.Lines.Clear();
				return new CartRemoveAllItemsResponse { CartDetail = Detail(call, cart) };
			});

			api.On<CartApplyPromoCodeRequest>(call =>
			{
				var code = (call.Route("promoCode") ?? call.Request.PromoCode)?.Trim();
				var promo = Shop.PromoCodes.FirstOrDefault(p => string.Equals(p.Code, code, StringComparison.OrdinalIgnoreCase));
				if (promo == null)
					return Api.Error<CartApplyPromoCodeResponse>("ERR_INVALID_PROMO_CODE", "Sorry, the promo code " + code + " is not valid.");
				var cart = call.Session.Cart;
				var subtotal = Subtotal(call, cart);
				if (subtotal < promo.MinSubtotal)
					return Api.Error<CartApplyPromoCodeResponse>("ERR_PROMO_MINIMUM", string.Format("The promo code {0} needs a subtotal of {1:$0.00} or more.", promo.Code, promo.MinSubtotal));
				cart.PromoCode = promo.Code;
				return new CartApplyPromoCodeResponse { PromoCode = promo.Code };
			});

			// The coupon is clipped to the account's cart; it comes off when its product is bought.
			api.On<CartClipCouponRequest>(call =>
			{
				var id = call.Route("0") ?? call.Request.CouponId;
				var coupon = call.Catalog.Coupons.FirstOrDefault(c => c.Id == id);
				if (coupon == null)
					return Api.Error<FdResponse>("ERR_COUPON_NOT_FOUND", "This coupon is no longer available.");
				if (CouponStatus(call, coupon.Id) == ECoupon.CouponStatus.Used)
					return Api.Error<FdResponse>("ERR_COUPON_USED", "You have already used this coupon.");
				if (!call.Session.Cart.ClippedCoupons.Contains(coupon.Id))
					call.Session.Cart.ClippedCoupons.Add(coupon.Id);
				// A clip answers OK (the app's clip buttons look for it).
				return new FdResponse { Status = ResponseStatus.OK };
			});

			api.On<CartSetTipRequest>(call =>
			{
				var tip = decimal.TryParse(call.Route("tip"), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var routeTip) ? routeTip : call.Request.Tip;
				if (tip < 0 || tip > Shop.MaxTip)
					return Api.Error<FdResponse>("ERR_TIP", string.Format("Please choose a tip between $0.00 and {0:$0.00}.", Shop.MaxTip));
				call.Session.Cart.Tip = Math.Round(tip, 2);
				return new FdResponse();
			});

			api.On<CartSetDonationRequest>(call =>
			{
				var donation = decimal.TryParse(call.Route("donation"), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var routeDonation) ? routeDonation : call.Request.Donation;
				if (donation < 0 || donation > Shop.MaxDonation)
					return Api.Error<FdResponse>("ERR_DONATION", string.Format("Please choose a donation between $0.00 and {0:$0.00}.", Shop.MaxDonation));
				call.Session.Cart.Donation = Math.Round(donation, 2);
				return new FdResponse();
			});

			// Products to put in place of one that can't be had (or isn't express): the others of
			// its category that can.
			api.On<CartReplaceProductRequest>(call =>
			{
				var id = call.Route("productId") ?? call.Request.ProductId;
				var product = call.Catalog.Product(id);
				if (product == null)
					return Api.Error<CartReplaceProductResponse>("ERR_PRODUCT_NOT_FOUND", "This product is no longer sold.");
				var express = call.Session.ExpressContextEnabled;
				var replacements = call.Catalog.Products
					.Where(p => p.CatId == product.CatId && p.Id != product.Id && InStock(call, p) > 0 && (!express || p.ExpressEligible))
					.Select(p => new Replacement { ProductData = FeedRoutes.ToHomeProduct(call, p) })
					.ToList();
				return new CartReplaceProductResponse { Replacements = replacements };
			});

			// Lines of the same product and sales unit become one.
			api.On<GetConsolidatedCartRequest>(call =>
			{
				var cart = call.Session.Cart;
				foreach (var group in cart.Lines.GroupBy(l => (l.ProductId, l.SalesUnit)).Where(g => g.Count() > 1).ToList())
				{
					var first = group.First();
					first.Quantity = Math.Min(MaxQuantity, group.Sum(l => l.Quantity));
					cart.Lines.RemoveAll(l => group.Contains(l) && l != first);
				}
				return new GetConsolidatedCartResponse();
			});

			api.On<ReviewOrderDetailRequest>(call =>
			{
				var cart = call.Session.CartFor(call.Request.DlvPassCart);
				var slot = cart.TimeslotId is long id ? TimeslotRoutes.Slot(call, id) : null;
				var impressions = 0;
				call.User?.FeatureImpressions.TryGetValue("dpTrialOfferCheckout", out impressions);
				return new ReviewOrderDetailResponse
				{
					Modifiable = call.User?.ModifyingOrderId != null,
					DeliveryAddress = AddressRoutes.Find(call, cart.AddressId ?? call.Session.Cart.AddressId),
					CartDetail = Detail(call, cart),
					ReservationDateTime = slot == null ? null : TimeslotRoutes.Wall(slot.Start),
					ReservationTimeRange = slot == null ? null : TimeslotRoutes.Range(slot),
					PaymentMethod = call.User?.Payments.FirstOrDefault(p => p.Id == cart.PaymentId),
					FeatureImpressions = new FeatureImpressions { DPTrialOfferCheckout = new DPTrialOfferCheckout { FeatureId = "dpTrialOfferCheckout", Impressions = impressions, MaxImpressions = 3 } },
				};
			});

			#region Alcohol
			api.On<AlcoholAcknowledgeHealthWarningRequest>(call =>
			{
				if (call.User != null)
					call.User.HealthWarningAcknowledged = true;
				call.Session.HealthWarningAcknowledged = true;
				return new FdResponse();
			});

			api.On<AlcoholVerifyAgeRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<FdResponse>();
				call.User.AgeVerified = true;
				return new FdResponse();
			});

			api.On<AlcoholRemoveFromCartRequest>(call =>
			{
				call.Session.Cart.Lines.RemoveAll(l => call.Catalog.Product(l.ProductId)?.Alcoholic == true);
				return new FdResponse();
			});
			#endregion
		}

		/// <summary>
		/// Puts a product in the cart (more of it when the same sales unit is there); the error's
		/// code and message when it can't.
		/// </summary>
		static KeyValuePair<string, string>? Add<T>(Call<T> call, ProductConfiguration configuration)
		{
			var product = call.Catalog.Product(configuration?.Product?.Id);
			if (product == null)
				return new KeyValuePair<string, string>("ERR_PRODUCT_NOT_FOUND", "This product is no longer sold.");
			if (product.Alcoholic && !(call.User?.HealthWarningAcknowledged ?? call.Session.HealthWarningAcknowledged))
				return new KeyValuePair<string, string>(ApiErrors.HealthWarning, "Please read and acknowledge the alcohol health warning before you add wine, beer or spirits.");
			var cart = call.Session.Cart;
			var unit = UnitOf(product, configuration.SalesUnit?.Name);
			var line = cart.Lines.FirstOrDefault(l => l.ProductId == product.Id && l.SalesUnit == unit.Id);
			var quantity = configuration.Quantity <= 0 ? 1 : configuration.Quantity;
			var error = CheckQuantity(call, product, (line?.Quantity ?? 0) + quantity);
			if (error != null)
				return error;
			if (cart.Lines.Select(l => l.ProductId).Distinct().Count() >= UniqueSkuMaxLimit && line == null && cart.Lines.All(l => l.ProductId != product.Id))
				return new KeyValuePair<string, string>(ApiErrors.QuantityLimit, "Your cart is full: it can hold " + UniqueSkuMaxLimit + " different products.");
			if (line == null)
			{
				line = new CartLine { Id = call.State.NextId(), ProductId = product.Id, SalesUnit = unit.Id, Options = configuration.Options };
				cart.Lines.Add(line);
			}
			line.Quantity += quantity;
			cart.RecentlyAdded.Add(line.Id);
			return null;
		}

		static KeyValuePair<string, string>? CheckQuantity<T>(Call<T> call, CatalogProduct product, decimal quantity)
		{
			if (product == null)
				return new KeyValuePair<string, string>("ERR_PRODUCT_NOT_FOUND", "This product is no longer sold.");
			if (!product.Available)
				return new KeyValuePair<string, string>("ERR_PRODUCT_UNAVAILABLE", product.Name + " is not available right now.");
			if (quantity <= 0 || quantity > MaxQuantity)
				return new KeyValuePair<string, string>(ApiErrors.QuantityLimit, string.Format("You can order 1 to {0} of {1}.", MaxQuantity, product.Name));
			return null;
		}

		static CartLine FindLine(CartState cart, string id)
		{
			return long.TryParse(id, out var lineId) ? cart.Lines.FirstOrDefault(l => l.Id == lineId) : null;
		}

		public static CatalogSalesUnit UnitOf(CatalogProduct product, string name)
		{
			return product.SalesUnits.FirstOrDefault(u => string.Equals(u.Id, name, StringComparison.OrdinalIgnoreCase) || string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase))
				?? product.SalesUnits.FirstOrDefault()
				?? new CatalogSalesUnit { Id = product.ScaleUnit.ToUpperInvariant(), Name = product.ScaleUnit };
		}

		/// <summary>
		/// Units of the product that can still be ordered.
		/// </summary>
		public static decimal InStock<T>(Call<T> call, CatalogProduct product)
		{
			if (!product.Available)
				return 0;
			return call.State.Stock.TryGetValue(product.Id, out var left) ? left : Shop.Plenty;
		}

		/// <summary>
		/// Clippable, clipped (in the caller's cart) or used (bought with it before).
		/// </summary>
		public static string CouponStatus<T>(Call<T> call, string couponId)
		{
			if (call.User?.Orders.Any(o => !o.Canceled && o.ClippedCoupons.Contains(couponId) && o.Id != call.User.ModifyingOrderId) == true)
				return ECoupon.CouponStatus.Used;
			return call.Session.Cart.ClippedCoupons.Contains(couponId) ? ECoupon.CouponStatus.Clipped : ECoupon.CouponStatus.Clippable;
		}

		/// <summary>
		/// What the order's lines cost (Ordered).
		/// </summary>
		public static decimal Subtotal<T>(Call<T> call, CartState cart)
		{
			var lines = Ordered(call, cart);
			return lines.Sum(line => LinePrice(call.Catalog, line, lines));
		}

		/// <summary>
		/// The lines an order from the cart takes: its products; while express is on, the express ones
		/// (the others stay in the cart).
		/// </summary>
		public static List<CartLine> Ordered<T>(Call<T> call, CartState cart)
		{
			return cart.Lines.Where(l => call.Catalog.Product(l.ProductId) is CatalogProduct p && (!call.Session.ExpressContextEnabled || p.ExpressEligible)).ToList();
		}

		public static CartDetail Detail<T>(Call<T> call)
		{
			return Detail(call, call.Session.Cart);
		}

		/// <summary>
		/// The cart as the app reads it: its lines by department (wine and beer apart, non-express
		/// lines apart while express is on), totals computed from the lines and the checkout's choices.
		/// </summary>
		public static CartDetail Detail<T>(Call<T> call, CartState cart)
		{
			if (call.User != null && cart == call.User.PassCart)
				return DeliveryPassRoutes.PassCartDetail(call, cart);
			var catalog = call.Catalog;
			var lines = cart.Lines.Where(l => catalog.Product(l.ProductId) != null).ToList();
			var ordered = Ordered(call, cart);

			var main = new CartAffiliate { Name = Shop.Name };
			var wines = new CartAffiliate { Name = Shop.WinesAffiliate };
			var remaining = new CartRemainingLineItems { Name = "Not available for Express delivery" };
			foreach (var department in catalog.Departments)
			{
				var section = new LineItem { Type = "DEPT", Name = department.Name, Id = department.Id };
				foreach (var line in lines.Where(l => catalog.DepartmentOf(catalog.Product(l.ProductId)) == department))
				{
					var product = catalog.Product(line.ProductId);
					// Priced among the lines ordered with it (a group sale counts those alone).
					var item = LineItemOf(call, cart, line, ordered.Contains(line) ? ordered : lines.Except(ordered));
					if (!ordered.Contains(line))
						remaining.LineItems.Add(item);
					else if (product.Alcoholic)
						wines.LineItems.Add(item);
					else
						section.LineItems.Add(item);
				}
				if (section.LineItems.Count > 0)
					main.LineItems.Add(section);
			}
			foreach (var line in lines.Where(l => catalog.DepartmentOf(catalog.Product(l.ProductId)) == null))
				main.LineItems.Add(LineItemOf(call, cart, line, lines));
			var plans = DeliveryPassRoutes.PlanSection(call, cart);
			if (plans.LineItems.Count > 0)
				main.LineItems.Add(plans);

			main.Subtotal = (decimal)main.LineItems.Sum(s => s.LineItems.Sum(i => i.Price) + (s.ProductConfiguration != null ? s.Price : 0));
			wines.Subtotal = (decimal)wines.LineItems.Sum(i => i.Price);
			wines.Tax = Math.Round(wines.Subtotal * Shop.TaxRate, 2);
			main.EstimatedPrice = main.LineItems.Any(s => s.LineItems.Any(i => i.EstimatedPrice));
			remaining.Subtotal = (decimal)remaining.LineItems.Sum(i => i.Price);
			remaining.Tax = Math.Round(remaining.LineItems.Where(i => i.HasTax).Sum(i => (decimal)i.Price) * Shop.TaxRate, 2);

			var totals = Totals(call, cart);
			var detail = new CartDetail
			{
				Affiliates = new List<CartAffiliate> { main },
				RemainingLineItems = remaining,
				Subtotal = totals.Subtotal + totals.Plan,
				DlvPassCharge = totals.Plan,
				EstimatedPrice = lines.Any(l => catalog.Product(l.ProductId).ScaleUnit == "lb"),
				EstimatedTotal = totals.Total,
				TotalSavedAmount = totals.Saved,
				Size = lines.Count,
				Tip = cart.Tip,
				Donation = cart.Donation,
				Discounts = totals.Discounts,
				RedemptionPromotions = new List<CartDiscount>(),
				SummaryLineCharges = totals.Charges,
				DlvPassApplied = totals.PassApplied,
				DeliveryAddressId = cart.AddressId,
				TimeslotId = cart.TimeslotId,
				PaymentMethodId = cart.PaymentId,
				OrderNumber = call.User?.ModifyingOrderId ?? 0,
				MobileNumber = call.User?.MobileNumber,
				ReservationCutoff = totals.Slot?.CutoffDate ?? default,
				PriceLockCutoff = totals.Slot?.CutoffDate ?? default,
				DlvPassTimeslotNotMatched = totals.PassApplied && (DeliveryPassRoutes.ActivePlan(call) ?? totals.PlanBought)?.MidWeek == true && totals.Slot != null && !totals.Slot.MidWeekDlvPassApplicable,
				DpFreeTrialEligible = DeliveryPassRoutes.FreeTrialEligible(call),
				UniqueSkuCount = lines.Select(l => l.ProductId).Distinct().Count(),
				UniqueSkuMaxLimit = UniqueSkuMaxLimit,
				ShowUniqueSkusLimitMsg = lines.Select(l => l.ProductId).Distinct().Count() >= UniqueSkuMaxLimit,
				UniqueSkuLimitMsg = "Your cart holds the most different products it can (" + UniqueSkuMaxLimit + ").",
				DonationRowEnabled = true,
				ExpressReplacementsEnabled = call.Session.ExpressContextEnabled,
				ExpCouponDeliveryDate = totals.Slot == null ? null : TimeslotRoutes.Wall(totals.Slot.Start).ToString("MM/dd/yyyy"),
				Unavailability = new Unavailability
				{
					InvalidLines = lines.Where(l => InStock(call, catalog.Product(l.ProductId)) <= 0).Select(l => new ReplaceLineItem { CartLineId = l.Id.ToString(), Description = catalog.Product(l.ProductId).Name }).ToList(),
					ReplaceableLines = new List<ReplaceLineItem>(),
					NonReplaceableLines = new List<ReplaceLineItem>(),
				},
			};
			if (wines.LineItems.Count > 0)
				detail.Affiliates.Add(wines);
			return detail;
		}

		static LineItem LineItemOf<T>(Call<T> call, CartState cart, CartLine line, IEnumerable<CartLine> orderedWith)
		{
			var product = call.Catalog.Product(line.ProductId);
			var unit = UnitOf(product, line.SalesUnit);
			var coupon = call.Catalog.CouponFor(product.Id);
			var status = coupon == null ? null : CouponStatus(call, coupon.Id);
			var applied = coupon != null && status == ECoupon.CouponStatus.Clipped && FirstCouponLine(call.Catalog, cart, coupon) == line;
			return new LineItem
			{
				Type = "PRODUCT",
				Id = product.Id,
				CartLineId = line.Id.ToString(),
				Name = (product.Brand + " " + product.Name).Trim(),
				ImageUrl = product.Image,
				Price = (double)LinePrice(call.Catalog, line, orderedWith),
				UnitPrice = string.Format("{0:$0.00}/{1}", product.Price * unit.Ratio, unit.Name),
				EstimatedPrice = product.ScaleUnit == "lb",
				HasTax = product.Alcoholic,
				NewItem = cart.RecentlyAdded.Contains(line.Id),
				DiscountMsg = applied ? coupon.Description : null,
				DiscountSavings = applied ? (double)coupon.Value : 0,
				ProductConfiguration = new ProductConfiguration
				{
					Product = new ProductConfiguration.ProductId
					{
						Id = product.Id,
						CategoryId = product.CatId,
						Sku = new ProductConfiguration.Sku
						{
							Code = product.Sku,
							Coupon = coupon == null ? null : new ECoupon { Id = coupon.Id, Desc = coupon.Description, Details = coupon.Description, ExpirationDate = coupon.ExpiresOn, Status = status, Message = applied ? "Coupon Applied" : null },
						},
					},
					SalesUnit = new ProductConfiguration.SalesUnitId { Name = unit.Id, Description = unit.Name },
					Quantity = line.Quantity,
				},
			};
		}

		static CartLine FirstCouponLine(Catalog catalog, CartState cart, CatalogCoupon coupon)
		{
			return cart.Lines.FirstOrDefault(l => coupon.ProductIds.Contains(l.ProductId));
		}

		public class CartTotals
		{
			public decimal Subtotal, Coupons, Promo, Tax, Delivery, Premium, Credit, Total, Saved;
			/// <summary>
			/// A DeliveryPass plan bought with the order, and its price.
			/// </summary>
			public CatalogDeliveryPass PlanBought;
			public decimal Plan;
			public bool PassApplied;
			public Timeslot Slot;
			public List<CartDiscount> Discounts = new List<CartDiscount>();
			public List<CartLineCharge> Charges = new List<CartLineCharge>();
		}

		/// <summary>
		/// What the order from the cart costs: its lines, less clipped coupons and the promo code, plus tax
		/// on alcohol, a plan bought with it, delivery (waived with a DeliveryPass, that one too), a premium
		/// window, tip and donation, less store credit.
		/// </summary>
		public static CartTotals Totals<T>(Call<T> call, CartState cart)
		{
			var catalog = call.Catalog;
			var lines = Ordered(call, cart);
			var t = new CartTotals { Subtotal = lines.Sum(l => LinePrice(catalog, l, lines)), PlanBought = cart.Lines.Select(l => DeliveryPassRoutes.PlanIn(call, l)).FirstOrDefault(p => p != null) };
			t.Plan = t.PlanBought?.TotalPrice ?? 0;
			t.Slot = cart.TimeslotId is long id ? TimeslotRoutes.Slot(call, id) : null;

			foreach (var coupon in catalog.Coupons.Where(c => cart.ClippedCoupons.Contains(c.Id) && lines.Contains(FirstCouponLine(catalog, cart, c)) && CouponStatus(call, c.Id) == ECoupon.CouponStatus.Clipped))
			{
				var amount = Math.Min(coupon.Value, LinePrice(catalog, FirstCouponLine(catalog, cart, coupon), lines));
				t.Coupons += amount;
				t.Discounts.Add(new CartDiscount { Code = coupon.Id, Description = coupon.Description, Amount = amount, Label = "Coupon" });
			}
			var promo = Shop.PromoCodes.FirstOrDefault(p => p.Code == cart.PromoCode);
			if (promo != null)
			{
				var met = t.Subtotal >= promo.MinSubtotal;
				t.Promo = !met ? 0 : Math.Min(t.Subtotal - t.Coupons, promo.Amount + Math.Round(t.Subtotal * promo.Percent / 100, 2));
				t.Discounts.Add(new CartDiscount
				{
					Type = DiscountType.PROMO,
					Code = promo.Code,
					Description = promo.Description,
					Amount = t.Promo,
					Label = "Promo Code",
					WarningMessage = met ? null : string.Format("Add {0:$0.00} more to use {1}.", promo.MinSubtotal - t.Subtotal, promo.Code),
				});
			}
			t.Tax = Math.Round(lines.Where(l => catalog.Product(l.ProductId).Alcoholic).Sum(l => LinePrice(catalog, l, lines)) * Shop.TaxRate, 2);
			t.PassApplied = (DeliveryPassRoutes.ActivePlan(call) ?? t.PlanBought) != null && (t.Slot == null || !TimeslotRoutes.IsExpress(t.Slot.Id));
			var fee = t.Slot?.DeliveryFee ?? Shop.DeliveryFee;
			t.Delivery = lines.Count == 0 || t.PassApplied ? 0 : fee;
			t.Premium = lines.Count > 0 && t.Slot?.PremiumSlot == true ? t.Slot.PremiumAmount : 0;
			var beforeCredit = t.Subtotal + t.Plan - t.Coupons - t.Promo + t.Tax + t.Delivery + t.Premium + cart.Tip + cart.Donation;
			var credit = call.User?.Credits.Sum(c => c.Remaining) ?? 0;
			t.Credit = lines.Count == 0 ? 0 : Math.Min(credit, beforeCredit);
			t.Total = beforeCredit - t.Credit;
			t.Saved = t.Coupons + t.Promo + lines.Sum(l =>
			{
				var product = catalog.Product(l.ProductId);
				return product.WasPrice > product.Price ? Math.Round((product.WasPrice - product.Price) * UnitOf(product, l.SalesUnit).Ratio * l.Quantity, 2) : 0;
			});

			t.Charges.Add(new CartLineCharge { Label = "Total Tax", Description = "Sales tax on wine and beer", Amount = t.Tax, DisplayAmount = true });
			t.Charges.Add(new CartLineCharge { Label = "Delivery Charge", Description = t.PassApplied ? "Free with your DeliveryPass" : "Delivery", Amount = t.PassApplied ? fee : t.Delivery, Waived = t.PassApplied, DisplayAmount = true });
			if (t.Premium > 0)
				t.Charges.Add(new CartLineCharge { Label = "Delivery Premium", Description = "Evening delivery", Amount = t.Premium, DisplayAmount = true });
			if (t.Credit > 0)
				t.Charges.Add(new CartLineCharge { Label = "Credit Applied", Description = "Store credit", Amount = t.Credit, Discount = true, DisplayAmount = true });
			return t;
		}

		/// <summary>
		/// The line's price as the product page gives it (ProductRoutes.Price): its options, and the group
		/// sale's price counting the other products of the group among lines (the cart's or the order's).
		/// </summary>
		public static decimal LinePrice(Catalog catalog, CartLine line, IEnumerable<CartLine> lines = null)
		{
			var product = catalog.Product(line.ProductId);
			if (product == null)
				return 0;
			var group = catalog.GroupSaleFor(product.Id);
			var otherInGroup = group == null || lines == null ? 0 : lines.Where(l => l.ProductId != product.Id && group.ProductIds.Contains(l.ProductId)).Sum(l => l.Quantity);
			return ProductRoutes.Price(catalog, product, UnitOf(product, line.SalesUnit), line.Quantity, line.Options, otherInGroup);
		}
	}
}
