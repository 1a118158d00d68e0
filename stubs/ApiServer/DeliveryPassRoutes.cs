// Stand-in for the shop's mobile API server, which can't be had here: DeliveryPass plans, the free trial, buying a plan through the DeliveryPass cart, auto-renew.
using BELLERIA.Data;

namespace ApiServer
{
	public static class DeliveryPassRoutes
	{
		public const string TrialId = "FREE_TRIAL";
		public const int TrialDays = 30;
		static readonly CatalogDeliveryPass Trial = new CatalogDeliveryPass { Id = TrialId, Title = "DeliveryPass Free Trial", Duration = 1 };

		public static void Map(Api api)
		{
			api.On<DeliveryPassInfoAllRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<DeliveryPassInfoAllResponse>();
				var pass = call.User.Pass;
				var plan = PlanOf(call, pass.PlanId);
				return new DeliveryPassInfoAllResponse
				{
					Name = plan?.Title,
					ShortName = plan == null ? null : plan.Duration + (plan.Duration == 1 ? " month" : " months"),
					// A free trial running or to be had is the trial's; a plan bought, the pass's.
					ReturnType = pass.OnFreeTrial && plan != null || plan == null && FreeTrialEligible(call) ? "FREE_TRIAL" : plan == null ? null : "DLV_PASS",
					DeliveryPassStatus = StatusOf(call),
					Description = plan?.Title,
					PurchaseDate = plan == null ? null : Date(pass.PurchaseDate),
					ExpDate = plan == null ? null : Date(pass.ExpDate),
					HasAutoRenewDP = pass.AutoRenew ? "Y" : "N",
					AutoRenewalDate = plan != null && pass.AutoRenew ? Date(pass.ExpDate) : null,
					DPSavings = (double)Savings(call),
					PricePaid = (double)pass.PricePaid,
					DefaultPaymentMethodPK = call.User.Payments.FirstOrDefault()?.Id ?? 0,
					OriginalOrderId = pass.OrderId,
					IsMidweekPass = plan?.MidWeek ?? false,
					NumberOfOrders = OrdersWithPass(call).Count(),
					DPFreeTrialOptIn = pass.OnFreeTrial,
					DPFreeTrialOptInStDate = pass.OnFreeTrial ? Date(pass.PurchaseDate) : null,
					DPFreTrialOptInEligible = FreeTrialEligible(call),
					AutoRenewDP = pass.AutoRenew,
				};
			});

			api.On<DeliveryPassFreeTrialInfoRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<DeliveryPassFreeTrialInfoResponse>();
				var pass = call.User.Pass;
				return new DeliveryPassFreeTrialInfoResponse
				{
					DPFreeTrialOptIn = pass.OnFreeTrial,
					DPFreeTrialOptInStDate = pass.OnFreeTrial ? Date(pass.PurchaseDate) : null,
					DPFreTrialOptInEligible = FreeTrialEligible(call),
					AutoRenewDP = pass.AutoRenew,
				};
			});

			api.On<SetDeliveryPassFreeTrialRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<SetDeliveryPassFreeTrialResponse>();
				if (call.User.Pass.FreeTrialUsed)
					return Api.Error<SetDeliveryPassFreeTrialResponse>("DPFREETRIAL_OPTIN_FAILED", "You have already used your DeliveryPass free trial.");
				if (ActivePlan(call) != null)
					return Api.Error<SetDeliveryPassFreeTrialResponse>("ERR_DP_ACTIVE", "You already have a DeliveryPass.");
				var now = call.State.Now;
				call.User.Pass = new PassState { PlanId = TrialId, PurchaseDate = now, ExpDate = now.AddDays(TrialDays), AutoRenew = true, FreeTrialUsed = true, OnFreeTrial = true };
				return new SetDeliveryPassFreeTrialResponse();
			});

			api.On<DeliveryPassInfoRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<DeliveryPassInfoResponse>();
				var pass = call.User.Pass;
				var plan = PlanOf(call, pass.PlanId);
				// A free trial opted into is no pass bought (its own page shows it).
				if (plan == null || plan == Trial)
					return Api.Error<DeliveryPassInfoResponse>(ApiErrors.DeliveryPassNotFound, "You don't have a DeliveryPass yet.");
				return new DeliveryPassInfoResponse
				{
					Name = plan.Title,
					DeliveryPassStatus = StatusOf(call),
					Description = plan.Title,
					PurchaseDate = Date(pass.PurchaseDate),
					ExpDate = Date(pass.ExpDate),
					HasAutoRenewDP = pass.AutoRenew ? "Y" : "N",
					AutoRenewalDate = pass.AutoRenew ? Date(pass.ExpDate) : null,
					DPSavings = (double)Savings(call),
					PricePaid = (double)pass.PricePaid,
					DefaultPaymentMethodPK = call.User.Payments.FirstOrDefault()?.Id ?? 0,
					OriginalOrderId = pass.OrderId,
					IsMidweekPass = plan.MidWeek,
					NumberOfOrders = OrdersWithPass(call).Count(),
				};
			});

			api.On<GetAllDeliveryPassPlansRequest>(call =>
			{
				var chosen = call.User?.PassCart.Lines.FirstOrDefault()?.ProductId;
				return new GetAllDeliveryPassPlansResponse
				{
					DeliveryPasses = new DeliveryPassPlansInfo
					{
						FreeTrialEligible = FreeTrialEligible(call),
						EventSource = "DP_PLANS",
						CustomerContact = call.Catalog.Store.CustomerServicePhone,
						TermsAndConditions = call.Catalog.Help?.Texts.GetValueOrDefault("deliveryPassTerms"),
						Products = call.Catalog.DeliveryPasses.Select((p, i) => new DeliveryPassProduct
						{
							Id = p.Id,
							Title = p.Title,
							Saving = p.Saving,
							TotalPrice = p.TotalPrice,
							PricePerMonth = p.PricePerMonth,
							Duration = p.Duration,
							MidWeekSku = p.MidWeek,
							Product = new ProductData { ProductId = p.Id, price = (double)p.TotalPrice, AvailableQty = 1 },
							Selected = chosen == null ? i == 0 : p.Id == chosen,
						}).ToList(),
					},
				};
			});

			api.On<GetDeliveryPassListRequest>(call => new GetDeliveryPassListResponse { DPSkuList = call.Catalog.DeliveryPasses.Select(p => p.Id).ToList() });

			api.On<SetDeliveryPassAutoRenewRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<SetDeliveryPassAutoRenewResponse>();
				if (ActivePlan(call) == null)
					return Api.Error<SetDeliveryPassAutoRenewResponse>(ApiErrors.DeliveryPassNotFound, "You don't have an active DeliveryPass.");
				call.User.Pass.AutoRenew = call.Request.AutoRenewFlag;
				return new SetDeliveryPassAutoRenewResponse();
			});
		}

		static string Date(DateTime utc) => TimeslotRoutes.Wall(utc).ToString("MM/dd/yyyy");

		static CatalogDeliveryPass PlanOf<T>(Call<T> call, string id)
		{
			return id == null ? null : id == TrialId ? Trial : call.Catalog.DeliveryPasses.FirstOrDefault(p => p.Id == id);
		}

		/// <summary>
		/// The caller's plan while it runs (the free trial counts), else null.
		/// </summary>
		public static CatalogDeliveryPass ActivePlan<T>(Call<T> call)
		{
			var pass = call.User?.Pass;
			return pass?.PlanId != null && pass.ExpDate > call.State.Now ? PlanOf(call, pass.PlanId) : null;
		}

		static string StatusOf<T>(Call<T> call)
		{
			var pass = call.User.Pass;
			return pass.PlanId == null ? null : pass.ExpDate > call.State.Now ? "Active" : "Expired";
		}

		public static bool FreeTrialEligible<T>(Call<T> call)
		{
			return call.User != null && !call.User.Pass.FreeTrialUsed && ActivePlan(call) == null && call.Catalog.DeliveryPasses.Count > 0;
		}

		static IEnumerable<PlacedOrder> OrdersWithPass<T>(Call<T> call)
		{
			// The order that bought the plan counts too.
			return call.User.Orders.Where(o => !o.Canceled && o.Detail?.DlvPassApplied == true && (o.PlacedAt >= call.User.Pass.PurchaseDate || o.Id == call.User.Pass.OrderId));
		}

		static decimal Savings<T>(Call<T> call)
		{
			return OrdersWithPass(call).Sum(o => o.Detail.SummaryLineCharges.Where(c => c.Label == "Delivery Charge" && c.Waived).Sum(c => c.Amount));
		}

		/// <summary>
		/// The plan a line of a cart holds, or null for a product.
		/// </summary>
		public static CatalogDeliveryPass PlanIn<T>(Call<T> call, CartLine line)
		{
			return call.Catalog.DeliveryPasses.FirstOrDefault(p => p.Id == line.ProductId);
		}

		/// <summary>
		/// Puts a plan in the DeliveryPass cart, or in the grocery cart to begin with that order (in place of any there).
		/// </summary>
		public static FdResponse AddToPassCart<T>(Call<T> call, ProductConfiguration configuration, bool passCart = true)
		{
			if (call.User == null)
				return TimeslotRoutes.SignInFirst<CartAddResponse>();
			var plan = call.Catalog.DeliveryPasses.FirstOrDefault(p => p.Id == configuration?.Product?.Id);
			if (plan == null)
				return Api.Error<CartAddResponse>("ERR_PRODUCT_NOT_FOUND", "This DeliveryPass plan is no longer offered.");
			if (PassActive(call))
				return Api.Error<CartAddResponse>("ERR_DP_ACTIVE", "You already have an active DeliveryPass until " + Date(call.User.Pass.ExpDate) + ".");
			var cart = call.Session.CartFor(passCart);
			cart.Lines.RemoveAll(l => PlanIn(call, l) != null);
			var line = new CartLine { Id = call.State.NextId(), ProductId = plan.Id, SalesUnit = "EA", Quantity = 1 };
			cart.Lines.Add(line);
			cart.RecentlyAdded.Add(line.Id);
			cart.PaymentId ??= call.User.Cart.PaymentId;
			return new CartAddResponse();
		}

		/// <summary>
		/// The cart's plan as a section of its own.
		/// </summary>
		public static LineItem PlanSection<T>(Call<T> call, CartState cart)
		{
			var section = new LineItem { Type = "DEPT", Name = "DeliveryPass", Id = "deliverypass" };
			foreach (var line in cart.Lines)
			{
				var plan = PlanIn(call, line);
				if (plan == null)
					continue;
				section.LineItems.Add(new LineItem
				{
					Type = "PRODUCT",
					Id = plan.Id,
					CartLineId = line.Id.ToString(),
					Name = plan.Title,
					Price = (double)plan.TotalPrice,
					UnitPrice = string.Format("{0:$0.00}/mo", plan.PricePerMonth),
					DlvPassProduct = true,
					ProductConfiguration = new ProductConfiguration
					{
						Product = new ProductConfiguration.ProductId { Id = plan.Id, Sku = new ProductConfiguration.Sku { Code = plan.Id } },
						SalesUnit = new ProductConfiguration.SalesUnitId { Name = "EA", Description = "each" },
						Quantity = 1,
					},
				});
			}
			return section;
		}

		public static CartDetail PassCartDetail<T>(Call<T> call, CartState cart)
		{
			var section = PlanSection(call, cart);
			var price = (decimal)section.LineItems.Sum(i => i.Price);
			return new CartDetail
			{
				Affiliates = new List<CartAffiliate> { new CartAffiliate { Name = Shop.Name, Subtotal = price, LineItems = section.LineItems.Count > 0 ? new List<LineItem> { section } : new List<LineItem>() } },
				Subtotal = price,
				EstimatedTotal = price,
				DlvPassCharge = price,
				DeliveryPassCartOnly = true,
				Size = section.LineItems.Count,
				PaymentMethodId = cart.PaymentId,
				DeliveryAddressId = call.User.Cart.AddressId,
				DpFreeTrialEligible = FreeTrialEligible(call),
				UniqueSkuCount = section.LineItems.Count,
				UniqueSkuMaxLimit = CartRoutes.UniqueSkuMaxLimit,
				Discounts = new List<CartDiscount>(),
				SummaryLineCharges = new List<CartLineCharge>(),
				Unavailability = new Unavailability { InvalidLines = new List<ReplaceLineItem>(), ReplaceableLines = new List<ReplaceLineItem>(), NonReplaceableLines = new List<ReplaceLineItem>() },
			};
		}

		/// <summary>
		/// Buys the plan in the DeliveryPass cart: recorded on the account (a trial running ends).
		/// </summary>
		public static SubmitOrderResponse SubmitPassCart(Call<SubmitOrderRequest> call)
		{
			var user = call.User;
			var cart = user.PassCart;
			var plan = call.Catalog.DeliveryPasses.FirstOrDefault(p => p.Id == cart.Lines.FirstOrDefault()?.ProductId);
			var Fail = CheckoutRoutes.Fail;
			if (plan == null)
				return Fail("ERR_CART_EMPTY", "Please choose a DeliveryPass plan.");
			var payment = user.Payments.FirstOrDefault(p => p.Id == cart.PaymentId);
			if (payment == null)
				return Fail("ERR_NO_PAYMENT_METHOD", "Please choose a payment method.");
			if (PaymentRoutes.Expired(call, payment))
				return Fail(ApiErrors.CreditCardFailedUponCheckout, "This card has expired. Please update it or choose another payment method.");
			if (PassActive(call))
				return Fail("ERR_DP_ACTIVE", "You already have an active DeliveryPass.");

			var order = new PlacedOrder
			{
				Id = call.State.NextId(),
				PlacedAt = call.State.Now,
				Lines = cart.Lines.ToList(),
				PassOnly = true,
				PaymentId = payment.Id,
				Payment = payment.Clone(),
				Address = AddressRoutes.Find(call, user.Cart.AddressId)?.Clone(),
				Detail = PassCartDetail(call, cart),
			};
			order.Detail.OrderNumber = order.Id;
			user.PassOrders.Add(order);
			Start(call, plan, order.Id);
			user.PassCart = new CartState { PaymentId = payment.Id };
			call.Session.PassCartInUse = false;

			return CheckoutRoutes.Passed(new SubmitOrderResponse { OrderNumber = order.Id, OrderDetails = OrderRoutes.DetailOf(call, order) });
		}

		/// <summary>
		/// A plan bought (not the free trial) runs: another can't be bought.
		/// </summary>
		public static bool PassActive<T>(Call<T> call)
		{
			var active = ActivePlan(call);
			return active != null && active.Id != TrialId;
		}

		/// <summary>
		/// The plan bought with the order begins (after a free trial running).
		/// </summary>
		public static void Start<T>(Call<T> call, CatalogDeliveryPass plan, long orderId)
		{
			var user = call.User;
			var now = call.State.Now;
			var start = ActivePlan(call) != null ? user.Pass.ExpDate : now;
			user.Pass = new PassState { PlanId = plan.Id, PurchaseDate = now, ExpDate = start.AddMonths(plan.Duration), PricePaid = plan.TotalPrice, OrderId = orderId, AutoRenew = true, FreeTrialUsed = user.Pass.FreeTrialUsed };
		}
	}
}
