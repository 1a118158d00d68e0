// Stand-in for the shop's mobile API server, which can't be had here: reporting an issue with a delivered order for a credit, and the store credits it gives.
using BELLERIA.Data;

namespace ApiServer
{
	public static class CreditRoutes
	{
		/// <summary>
		/// Orders delivered this many days ago or less can be reported.
		/// </summary>
		public const int ReportDays = 7;
		/// <summary>
		/// A credit up to this amount is given at once; a larger one waits for review.
		/// </summary>
		public const decimal AutoApproveLimit = 25m;

		static readonly Dictionary<long, string> Complaints = new Dictionary<long, string>
		{
			{ 1, "Missing item" }, { 2, "Damaged" }, { 3, "Poor quality" }, { 4, "Wrong item" }, { 5, "Past its date" },
		};

		public static void Map(Api api)
		{
			api.On<SelfCreditGetOrderHistoryRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<SelfCreditGetOrderHistoryResponse>();
				return new SelfCreditGetOrderHistoryResponse
				{
					UserFirstName = call.User.FirstName,
					UserLastName = call.User.LastName,
					Orders = Reportable(call).OrderByDescending(o => o.Slot.Start).Select(o => new SelfCreditOrder
					{
						SaleId = o.Id,
						RequestedDate = TimeslotRoutes.Wall(o.Slot.Start).ToString("MM/dd/yyyy"),
						DeliveryStart = new DateTimeOffset(o.Slot.Start).ToUnixTimeMilliseconds(),
						DeliveryEnd = new DateTimeOffset(o.Slot.End).ToUnixTimeMilliseconds(),
					}).ToList(),
				};
			});

			api.On<SelfCreditGetOrderDetailsRequest>(call =>
			{
				var order = Find(call, long.TryParse(call.Route("orderid"), out var id) ? id : call.Request.OrderId);
				if (order == null)
					return Api.Error<SelfCreditGetOrderDetailsResponse>("ERR_ORDER_NOT_FOUND", "This order can't be reported: only orders delivered in the last " + ReportDays + " days can.");
				var reasons = Complaints.Select(c => new SelfCreditComplaintReason { id = c.Key, Reason = c.Value }).ToList();
				return new SelfCreditGetOrderDetailsResponse
				{
					OrderLines = order.Lines.Select(line =>
					{
						var product = call.Catalog.Product(line.ProductId);
						var unit = product == null ? null : CartRoutes.UnitOf(product, line.SalesUnit);
						return new SelfCreditOrderLine
						{
							OrderLineId = line.Id,
							Brand = product?.Brand,
							ProductName = product?.Name ?? line.ProductId,
							ProductImage = product?.Image,
							Quantity = (float)(line.Quantity - Credited(call, order, line.Id)),
							BasePrice = (float)PaidEach(call, order, line),
							BasePriceUnit = unit?.Name,
							FinalPrice = (float)CartRoutes.LinePrice(call.Catalog, line, order.Lines),
							ComplaintReasons = reasons,
							CartonNumbers = new List<long>(),
						};
					}).Where(l => l.Quantity > 0).ToList(),
				};
			});

			api.On<SelfCreditIssueCreditRequest>(call =>
			{
				var order = Find(call, call.Request.OrderId);
				if (order == null)
					return Api.Error<SelfCreditIssueCreditResponse>("ERR_ORDER_NOT_FOUND", "This order can't be reported: only orders delivered in the last " + ReportDays + " days can.");
				var claims = (call.Request.OrderLineParams ?? new List<SelfCreditOrderLineParam>()).Where(p => p.Quantity > 0 || p.ComplaintId != 0).ToList();
				if (claims.Count == 0)
					return Api.Error<SelfCreditIssueCreditResponse>("ERR_NO_ITEMS", "Please choose the items with an issue.");
				decimal amount = 0;
				foreach (var claim in claims)
				{
					var line = order.Lines.FirstOrDefault(l => l.Id == claim.OrderLineId);
					if (line == null)
						return Api.Error<SelfCreditIssueCreditResponse>("ERR_ORDER_LINE", "That item is not in this order.");
					if (!Complaints.ContainsKey(claim.ComplaintId))
						return Api.Error<SelfCreditIssueCreditResponse>("ERR_COMPLAINT", "Please choose what was wrong with each item.");
					var left = line.Quantity - Credited(call, order, line.Id);
					if (claim.Quantity < 1 || claim.Quantity > left)
						return Api.Error<SelfCreditIssueCreditResponse>("ERR_QUANTITY", string.Format("You can report 1 to {0} of this item.", left));
					amount += PaidEach(call, order, line) * claim.Quantity;
				}
				var approved = amount <= AutoApproveLimit;
				call.User.Credits.Add(new IssuedCredit
				{
					OrderId = order.Id,
					Amount = amount,
					Note = call.Request.Note,
					Status = approved ? "Approved" : "Pending",
					Date = call.State.Now,
					Lines = claims,
					Remaining = approved ? amount : 0,
				});
				return new SelfCreditIssueCreditResponse();
			});

			api.On<GetCreditsInfoRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<GetCreditsInfoResponse>();
				SelfCreditCreditDetails Of(IssuedCredit c) => new SelfCreditCreditDetails
				{
					Amount = (float)c.Amount,
					Order = c.OrderId,
					Store = call.Catalog.Store.Name,
					Status = c.Status,
					Type = "Self-service credit",
					Date = TimeslotRoutes.Wall(c.Date).ToString("MM/dd/yyyy"),
				};
				var credits = call.User.Credits.OrderByDescending(c => c.Date).ToList();
				var total = (float)credits.Sum(c => c.Remaining);
				return new GetCreditsInfoResponse
				{
					Sort = "date",
					Dir = "desc",
					PendingCredits = credits.Where(c => c.Status == "Pending").Select(Of).ToList(),
					ApprovedCredits = credits.Where(c => c.Status == "Approved").Select(Of).ToList(),
					TotalAmount = total,
					TotalAmountFD = total,
					TotalAmountFK = 0,
				};
			});
		}

		static IEnumerable<PlacedOrder> Reportable<T>(Call<T> call)
		{
			var since = call.State.Now.AddDays(-ReportDays);
			return call.User.Orders.Where(o => OrderRoutes.StatusOf(call, o) == OrderStatus.Delivered && o.Slot.End.ToUniversalTime() >= since);
		}

		static PlacedOrder Find<T>(Call<T> call, long id)
		{
			return call.User == null ? null : Reportable(call).FirstOrDefault(o => o.Id == id);
		}

		/// <summary>
		/// The price paid for one of the line's units (a group sale's or an option's price counted), which the credit gives back.
		/// </summary>
		static decimal PaidEach<T>(Call<T> call, PlacedOrder order, CartLine line)
		{
			return Math.Round(CartRoutes.LinePrice(call.Catalog, line, order.Lines) / line.Quantity, 2);
		}

		static decimal Credited<T>(Call<T> call, PlacedOrder order, long lineId)
		{
			return call.User.Credits.Where(c => c.OrderId == order.Id).SelectMany(c => c.Lines).Where(l => l.OrderLineId == lineId).Sum(l => (decimal)l.Quantity);
		}
	}
}
