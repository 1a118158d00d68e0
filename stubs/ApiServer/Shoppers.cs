// Stand-in for the shop's mobile API server, which can't be had here: the customers it had before it started (catalog.json's shoppers), set up through its own requests as their app would, their past orders placed through its checkout at the time they were.
using BELLERIA.Data;
using Talvador.Core;

namespace ApiServer
{
	public static class Shoppers
	{
		public static void Seed(Api api)
		{
			foreach (var shopper in api.Catalog.Shoppers)
			{
				var session = new Session();
				Send(api, session, shopper.Registration);
				var account = session.User;
				account.TermsAcknowledged = shopper.TermsAcknowledged;
				account.ChefTable = shopper.ChefTable;
				account.Pass.FreeTrialUsed = shopper.FreeTrialUsed;
				if (shopper.Address != null)
					Send(api, session, new AddressSetRequest { Id = ((AddressSaveResponse)Send(api, session, shopper.Address)).AddedAddress.Id.Value });
				if (shopper.Card != null)
					Send(api, session, shopper.Card);
				if (shopper.Mobile != null)
					Send(api, session, shopper.Mobile);
				foreach (var order in shopper.Orders)
				{
					// The shop's clock as it was then, for the order's window to be ahead of it.
					var clock = api.State.ClockOffset;
					api.State.ClockOffset = clock - TimeSpan.FromDays(order.DaysAgo);
					try
					{
						foreach (var item in order.Items)
							Send(api, session, new CartAddRequest { ProductConfiguration = new ProductConfiguration { Product = new ProductConfiguration.ProductId { Id = item.ProductId }, SalesUnit = new ProductConfiguration.SalesUnitId { Name = item.SalesUnit }, Quantity = item.Quantity, Options = item.Options } });
						var slots = (AccountTimeslotsResponse)Send(api, session, new AccountTimeslotsRequest());
						var slot = slots.DeliveryTimeslots.TimeSlots.First(s => !s.Full && !s.Unavailable && !s.IsEarlyAM);
						Send(api, session, new AccountTimeslotsReserveRequest { DeliveryTimeslotId = slot.Id });
						Send(api, session, new SubmitOrderRequest());
					}
					finally
					{
						api.State.ClockOffset = clock;
					}
				}
			}
		}

		static FdResponse Send<TRequest>(Api api, Session session, TRequest request) where TRequest : BaseRequest
		{
			var response = api.Send(session, request);
			if (response.Errors.Count > 0)
				throw new InvalidOperationException("catalog.json's shoppers: " + typeof(TRequest).Name + ": " + string.Join("; ", response.Errors.Values));
			return response;
		}
	}
}
