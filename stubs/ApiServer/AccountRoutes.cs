// Stand-in for the shop's mobile API server, which can't be had here: session check, alerts, sign-in and out, registration, the express toggle, the account's settings (e-mail, password, name, terms, notifications), social sign-in (not rebuilt).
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
					HpfEnabled = call.Catalog.Store.HostedPaymentForm,
					SocialLoginEnabled = true,
					MasterPassEnabled = true,
					VenmoEnabled = true,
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
				return SignedIn<LoginResponse, LoginRequest>(call);
			});

			api.On<LoginRefreshRequest>(call => call.User == null
				? Api.Error<LoginResponse>(ApiErrors.SessionExpired, "Please sign in again.")
				: SignedIn<LoginResponse, LoginRefreshRequest>(call));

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
				return SignedIn<RegistrationResponse, RegistrationRequest>(call);
			});

			api.On<GetExpressContextEnabledRequest>(call => new GetExpressContextEnabledResponse { ExpressContextEnabled = call.Session.ExpressContextEnabled });

			api.On<SetExpressContextEnabledRequest>(call =>
			{
				call.Session.ExpressContextEnabled = call.Request.ExpressContextEnabled;
				return new SetExpressContextEnabledResponse();
			});

			api.On<ForgotPasswordRequest>(call =>
			{
				var email = (call.Route("0") ?? call.Request.Username)?.Trim();
				if (string.IsNullOrEmpty(email) || !call.State.Accounts.ContainsKey(email))
					return Api.Error<FdResponse>(ApiErrors.ForgotPasswordInvalidEmail, "We couldn't find an account for " + email + ". Please check the email address.");
				// The reset link would go out by e-mail: there is no mail here, so nothing more happens.
				return new FdResponse();
			});

			// A new e-mail or a new password, given the current password.
			api.On<UserAccountUpdateRequest>(call =>
			{
				var request = call.Request;
				var user = call.User;
				if (user == null || !string.Equals(user.Email, request.OldUserName?.Trim(), StringComparison.OrdinalIgnoreCase))
					return Api.Error<UserAccountUpdateResponse>(ApiErrors.AuthenticationError, "Please sign in again.");
				if (user.Password != request.OldPassword)
					return Api.Error<UserAccountUpdateResponse>("ERR_INVALID_PASSWORD", "Your current password is not correct.");
				if (request.NewUserName != null)
				{
					var email = request.NewUserName.Trim();
					if (!email.Contains('@') || email.StartsWith('@') || email.EndsWith('@'))
						return Api.Error<UserAccountUpdateResponse>("ERR_INVALID_EMAIL", "Please enter a valid email address.");
					if (call.State.Accounts.TryGetValue(email, out var other) && other != user)
						return Api.Error<UserAccountUpdateResponse>("GENERIC0", "An account with this email already exists.");
					call.State.Accounts.Remove(user.Email);
					user.Email = email;
					call.State.Accounts[email] = user;
				}
				else
				{
					if (request.NewPassword == null || request.NewPassword.Length < 6)
						return Api.Error<UserAccountUpdateResponse>("ERR_INVALID_PASSWORD", "Password must be at least 6 characters long.");
					user.Password = request.NewPassword;
				}
				return new UserAccountUpdateResponse();
			});

			api.On<UserAcountGetNameRequest>(call => call.User == null
				? TimeslotRoutes.SignInFirst<UserAccountGetNameResponse>()
				: new UserAccountGetNameResponse { FirstName = call.User.FirstName, LastName = call.User.LastName });

			api.On<UserAcountSetNameRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<FdResponse>();
				if (string.IsNullOrWhiteSpace(call.Request.FirstName) || string.IsNullOrWhiteSpace(call.Request.LastName))
					return Api.Error<FdResponse>("ERR_NAME", "Please enter your first and last name.");
				call.User.FirstName = call.Request.FirstName.Trim();
				call.User.LastName = call.Request.LastName.Trim();
				return new FdResponse();
			});

			api.On<AcknowledgeTermsAndConditionsRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<AcknowledgeTermsAndConditionsResponse>();
				call.User.TermsAcknowledged = true;
				return new AcknowledgeTermsAndConditionsResponse();
			});

			#region Notifications
			api.On<GetMobilePreferencesRequest>(call => call.User == null
				? TimeslotRoutes.SignInFirst<GetMobilePreferencesResponse>()
				: new GetMobilePreferencesResponse { MobileNumber = call.User.MobileNumber, OrderNotices = call.User.OrderNotices, OrderExceptions = call.User.OrderExceptions, Offers = call.User.Offers });

			api.On<SetMobilePreferencesRequest>(call =>
			{
				var r = call.Request;
				return SetMobile<SetMobilePreferencesResponse, SetMobilePreferencesRequest>(call, r.MobileNumber, r.OrderNotices, r.OrderExceptions, r.Offers);
			});

			api.On<SetOrderLevelMobilePreferencesRequest>(call =>
			{
				var r = call.Request;
				return SetMobile<SetOrderLevelMobilePreferencesResponse, SetOrderLevelMobilePreferencesRequest>(call, r.MobileNumber, r.OrderNotices, r.OrderExceptions, r.offers);
			});

			api.On<SetOrderLevelMobileRequest>(call => SetMobile<SetOrderLevelMobileResponse, SetOrderLevelMobileRequest>(call, call.Request.MobileNumber, null, null, null));

			api.On<GetEmailPreferencesRequest>(call => call.User == null
				? TimeslotRoutes.SignInFirst<GetEmailPreferencesResponse>()
				: new GetEmailPreferencesResponse { EmailSubscribed = call.User.EmailSubscribed ? "Y" : "N" });

			api.On<SetEmailPreferencesRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<SetEmailPreferencesResponse>();
				call.User.EmailSubscribed = call.Request.EmailSubscribed == "Y";
				return new SetEmailPreferencesResponse();
			});

			api.On<GetMobileGoGreenPreferencesRequest>(call => call.User == null
				? TimeslotRoutes.SignInFirst<GetMobileGoGreenPreferencesResponse>()
				: new GetMobileGoGreenPreferencesResponse { isGoGreen = call.User.GoGreen ? "Y" : "N", RequestStatus = "SUCCESS" });

			api.On<SetMobileGoGreenPreferencesRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<SetMobileGoGreenPreferencesResponse>();
				call.User.GoGreen = call.Request.HasAcknowledgedGoGreen;
				return new SetMobileGoGreenPreferencesResponse { Status = "SUCCESS" };
			});

			api.On<ViewedFeatureImpressionsRequest>(call =>
			{
				if (call.User != null && !string.IsNullOrEmpty(call.Request.FeatureId))
					call.User.FeatureImpressions[call.Request.FeatureId] = call.User.FeatureImpressions.GetValueOrDefault(call.Request.FeatureId) + 1;
				return new ViewedFeatureImpressionsResponse();
			});
			#endregion

			// Google and Facebook sign-in are not rebuilt: no social profile is ever recognized.
			api.On<SocialLoginRequest>(call => new SocialLoginResponse
			{
				ResultAction = call.Request.Context == "SIGNIN" ? ResultActions.NoMatch : ResultActions.Canceled,
				ResultMessage = call.Request.Context == "SIGNIN"
					? "We couldn't find an account for this " + (call.Request.Provider ?? "social") + " profile."
					: "Signing up with " + (call.Request.Provider ?? "a social profile") + " is not available. Please create an account with your email.",
				Errors = new Dictionary<string, string> { { ApiErrors.SocialAccountUnrecognized, "This social profile is not linked to an account." } },
			});
		}

		/// <summary>
		/// The mobile number and the text notices (Y/N); a number must have 10 digits (empty clears it).
		/// </summary>
		static T SetMobile<T, TRequest>(Call<TRequest> call, string number, string notices, string exceptions, string offers) where T : FdResponse, new()
		{
			if (call.User == null)
				return TimeslotRoutes.SignInFirst<T>();
			var digits = new string((number ?? "").Where(char.IsDigit).ToArray());
			if (digits.Length == 11 && digits[0] == '1')
				digits = digits.Substring(1);
			if (digits.Length != 0 && digits.Length != 10)
				return Api.Error<T>("ERR_MOBILE_NUMBER", "Please enter a 10-digit mobile number.");
			if (number != null)
				call.User.MobileNumber = digits.Length == 0 ? null : digits;
			if (notices != null)
				call.User.OrderNotices = notices == "Y";
			if (exceptions != null)
				call.User.OrderExceptions = exceptions == "Y";
			if (offers != null)
				call.User.Offers = offers == "Y";
			return new T();
		}

		/// <summary>
		/// What login, refresh and registration answer for the session's signed-in user.
		/// </summary>
		static T SignedIn<T, TRequest>(Call<TRequest> call) where T : LoginResponse, new()
		{
			var user = call.User;
			var catalog = call.Catalog;
			var passEligible = catalog.DeliveryPasses.Count > 0 && DeliveryPassRoutes.ActivePlan(call) is var plan && (plan == null || plan.Id == DeliveryPassRoutes.TrialId);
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
				OrderCount = user.Orders.Count(o => !o.Canceled),
				TotalOrderCount = user.Orders.Count,
				FDXOrderCount = user.Orders.Count(o => !o.Canceled),
				OnMailingList = user.EmailSubscribed,
				ChefTable = user.ChefTable,
				PurchaseDlvPassEligible = passEligible,
				ShowDeliveryPassBanner = passEligible,
				FDXDPEnabled = catalog.DeliveryPasses.Count > 0,
			};
		}
	}
}
