// Stand-in for the shop's mobile API server, which can't be had here: session check, alerts, sign-in and out, registration, the express toggle.
using BELLERIA.Data;

namespace ApiServer
{
	public static class AccountRoutes
	{
		public static void Map(Api api)
		{
			api.On<SessionCheckRequest>(call => new SessionCheckResponse
			{
				LoggedIn = call.User != null,
				SessionIsNew = call.SessionIsNew,
				SessionExpired = call.SessionExpired,
				Configuration = new SessionConfiguration
				{
					// The catalog database downloads come from here (AccountService adds the '/').
					MiddleTierUrl = call.HostUrl + "/middletier",
					ApiCodeVersion = call.Catalog.Store.ApiCodeVersion,
					StoreVersion = call.Catalog.Store.StoreVersion,
					EcouponEnabled = call.Catalog.Coupons.Count > 0,
					SelfCreditEnabled = true,
				},
			});

			api.On<GlobalAlertsRequest>(call => new FdResponse
			{
				Notice = call.Catalog.GlobalAlert == null ? null : new Notice { OasAlert = new OasAlert { Message = call.Catalog.GlobalAlert.Message, MessageDetail = call.Catalog.GlobalAlert.Detail } },
			});

			api.On<LoginRequest>(call =>
			{
				var request = call.Request;
				if (request.Username == null || !call.State.Accounts.TryGetValue(request.Username.Trim(), out var account) || account.Password != request.Password)
					return Api.Error<LoginResponse>(ApiErrors.AuthenticationError, "Your email and password do not match. Please try again.");
				call.State.SignIn(call.Session, account);
				return SignedIn<LoginResponse>(call.Session, call.Catalog);
			});

			api.On<LoginRefreshRequest>(call => call.User == null
				? Api.Error<LoginResponse>(ApiErrors.SessionExpired, "Please sign in again.")
				: SignedIn<LoginResponse>(call.Session, call.Catalog));

			api.On<LogoutRequest>(call =>
			{
				call.Session.User = null;
				call.Session.ExpressContextEnabled = false;
				return new LogoutResponse();
			});

			api.On<RegistrationRequest>(call =>
			{
				var request = call.Request;
				var email = request.Email?.Trim();
				if (string.IsNullOrEmpty(email) || !email.Contains('@') || email.StartsWith('@') || email.EndsWith('@'))
					return Api.Error<RegistrationResponse>("ERR_INVALID_EMAIL", "Please enter a valid email address.");
				if (request.Password == null || request.Password.Length < 6)
					return Api.Error<RegistrationResponse>("ERR_INVALID_PASSWORD", "Password must be at least 6 characters long.");
				// RegistrationResponse.AccountExistsError reads GENERIC0.
				if (call.State.Accounts.ContainsKey(email))
					return Api.Error<RegistrationResponse>("GENERIC0", "An account with this email already exists.");

				var account = call.State.AddAccount(email, request.Password, request.FirstName ?? email, request.LastName ?? "");
				call.State.SignIn(call.Session, account);
				return SignedIn<RegistrationResponse>(call.Session, call.Catalog);
			});

			api.On<GetExpressContextEnabledRequest>(call => new GetExpressContextEnabledResponse { ExpressContextEnabled = call.Session.ExpressContextEnabled });

			api.On<SetExpressContextEnabledRequest>(call =>
			{
				call.Session.ExpressContextEnabled = call.Request.ExpressContextEnabled;
				return new SetExpressContextEnabledResponse();
			});
		}

		/// <summary>
		/// What login, refresh and registration answer for the session's signed-in user.
		/// </summary>
		static T SignedIn<T>(Session session, Catalog catalog) where T : LoginResponse, new()
		{
			var user = session.User;
			return new T
			{
				Username = user.Email,
				FirstName = user.FirstName,
				LastName = user.LastName,
				FdUserId = user.UserId,
				ERPCustomerPK = user.CustomerPK,
				CustomerServicePhoneNumber = catalog.Store.CustomerServicePhone,
				SelectedServiceType = "HOME",
				ItemsInCartCount = user.Cart.Lines.Count,
				TCAcknowledge = user.TermsAcknowledged,
				BrowseEnabled = true,
				PurchaseDlvPassEligible = catalog.DeliveryPasses.Count > 0,
				ShowDeliveryPassBanner = catalog.DeliveryPasses.Count > 0,
				FDXDPEnabled = catalog.DeliveryPasses.Count > 0,
			};
		}
	}
}
