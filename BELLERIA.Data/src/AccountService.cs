/*
 * Holds the signed-in account state and runs app startup, login, logout and account, preference
 * and delivery-pass requests against the API. Startup (Initialize or
 * InitializeWithCancellationToken) reads the cached username and creates a session, restoring any
 * login saved in the keychain. It then warms the home feed caches, downloads the database and
 * releases any IsLoggingIn waiter. Finally it loads cart, address, catalog and product data in the
 * background. Password, social and refresh logins all pass through ProcessLoginResponse, which
 * fills the Current* fields; ClearCredentials and Logout reset them. Other code follows this
 * progress through the sessionEstablished, IsLoggingIn and WaitForInitializationTask completion
 * sources and the login, logout and InitializationComplete callbacks.
 */
namespace BELLERIA.Data
{
	using Talvador.Core;
	using System;
	using System.IO;
	using System.Linq;
	using System.Net.Http;
	using System.Net.Http.Headers;
	using System.Threading.Tasks;
	using System.Threading;

	public class AccountService: FdService
	{
		/// <summary>
		/// Shared instance; Register and IsDPActiveOrPending also reach state through it rather
		/// than through this.
		/// </summary>
		public static AccountService Instance = new AccountService();
		/// <summary>
		/// Mutable and static: replaced from the cached "username" file at startup and on each
		/// successful password login. ClearCredentials falls back to it, so after logout the name
		/// shown is the last cached username.
		/// </summary>
		public static string DefaultUserName = "";
		/// <summary>
		/// Register stores this as the last name of a new account. IsUnverifiedUserOrAddress
		/// compares CurrentLastName with it to find accounts that have no real name yet.
		/// </summary>
		public const string UnverifiedSymbol = "@";

		/// <summary>
		/// Captures DefaultUserName only when the instance is built; later changes reach it only
		/// through ClearCredentials.
		/// </summary>
		string _currentUserName = DefaultUserName;
		public int CurrentUserOrderCount;
		public Func<Task<LoginResponse>> ShowLoginScreenAction;
		public string CurrentUserName
		{
			get { return _currentUserName; }
			set { _currentUserName = value; }
		}
		public string CurrentFirstName = "";
		public string CurrentLastName = "";

		string _currentUserID = "";
		public string CurrentUserID
		{
			get { return _currentUserID; }
			set 
			{ 
				_currentUserID = value;
				// Mirrors the id into InsightsHelper so diagnostics carry the current user;
				// ProcessLoginResponse is the setter's caller here.
				InsightsHelper.currentUserId = _currentUserID;
			}
		}
		public bool ChefTable { get; set; }
		public string ERPCustomerPK { get; set; }

		public LoginResponse CurrentLoginResponse {
			get;
			set;
		}

		/// <summary>
		/// Set only by the password Login path. CurrentLoginResponse is also set by social and
		/// refresh logins and is nulled on Logout, while this field is left as it was.
		/// </summary>
		public LoginResponse LoginResponseResult;
		public DeliveryPassInfoAllResponse DeliveryPassInfoAll { get; set; }

		public DeliveryPassFreeTrialInfoResponse DeliveryPassFreeTrialInfo { get; set; }

		/// <summary>
		/// Filled by GetDeliveryPassInfo and null until then; DisplayDPBanner and
		/// EligibleToPurchaseDP treat null as show or eligible.
		/// </summary>
		public DeliveryPassInfoResponse DeliveryPassInfo;

		public event System.Action OnLogoutAction;
		public event System.Action OnLoginAction;
		/// <summary>
		/// Invoked only when a user-data load finishes without throwing.
		/// </summary>
		public System.Action InitializationComplete;
		/// <summary>
		/// True while a background user-data load runs; reset after the load even if it threw.
		/// </summary>
		public bool IsInitializing = false;
		public bool AcknowledgedTerms = false;

		/// <summary>
		/// Completed with true when a user-data load ends, whether it succeeded or not. It is
		/// replaced when a new load starts after a finished one, so read the field each time
		/// instead of keeping an old task.
		/// </summary>
		public TaskCompletionSource<bool> WaitForInitializationTask = new TaskCompletionSource<bool>();
		/// <summary>
		/// Completed when a session attempt ends. Each initializer and CreateSession swaps in a new
		/// source if the current one is already finished, because a finished source cannot be set
		/// again.
		/// </summary>
		public TaskCompletionSource<bool> sessionEstablished = new TaskCompletionSource<bool>();

		/// <summary>
		/// Guards only the create-and-SetResult of IsLoggingIn in Login.
		/// </summary>
		object lockObject = new object();
		/// <summary>
		/// Pending while startup runs. Login completes it with the real response, or startup
		/// completes it with an empty LoginResponse; it is set to null afterwards. WaitForLogin
		/// awaits it.
		/// </summary>
		public TaskCompletionSource<LoginResponse> IsLoggingIn;

        public bool FDXDPEnabled { get; set; }

		public bool IsLoggedIn
        {
            get 
            { 
				// Based only on whether the "fdxkeychain" entry exists, not on the server session.
				// With no keychain provider the null-conditional gives null, so the result is
				// false.
				if (Talvador.Core.Providers.Keychain?.GetKeychainData("fdxkeychain") != null)
	                return true;
				return false;
            }
        }

		public bool IsUnverifiedUserOrAddress
		{
			get
			{
				// Needs AddressService.Instance.CurrentAddress to be non-null, because it is
				// dereferenced directly.
				return CurrentLastName == UnverifiedSymbol || AddressService.Instance.CurrentAddress.IsAnonymousAddress;
			}
		}

		/// <summary>
		/// Same sequence as Initialize but checks the token between steps, without the
		/// express-service and splash steps, and passes the same token on to the user-data load. A
		/// cancellation throws OperationCanceledException at the next check; steps already started
		/// are not undone.
		/// </summary>
		public async Task InitializeWithCancellationToken(CancellationTokenSource _cts)
		{
			if (sessionEstablished == null || sessionEstablished.Task.IsFaulted || sessionEstablished.Task.IsCanceled || sessionEstablished.Task.IsCompleted)
				sessionEstablished = new TaskCompletionSource<bool>();
			// A fresh pending source so WaitForLogin callers block until a restored Login or the
			// release step below completes it.
			IsLoggingIn = new TaskCompletionSource<LoginResponse>();

			// A missing file yields "" through the null coalesce, so analytics is told the user
			// only when a cached name exists.
			DefaultUserName = FileHelper.ReadFile(Path.Combine(FileHelper.GetCachesDirectory(), "username")) ?? "";
            if (!string.IsNullOrEmpty(DefaultUserName))
            {
                AnalyticsService.UserIdentified(DefaultUserName);
            }

			// URL registration and session creation run at the same time and are awaited together;
			// the token is checked only between starting them, not while they run.
			var registerUrlTask = FdApiClientUrl.RegisterUrl(FdApiClient.Instance._client);
			_cts.Token.ThrowIfCancellationRequested();
			var sessionTask = CreateSession(false);
			_cts.Token.ThrowIfCancellationRequested();
			await Task.WhenAll(registerUrlTask, sessionTask);
			// CreateSession normally sets this already; the guard stops a second SetResult from
			// throwing InvalidOperationException.
			if (!sessionEstablished.Task.IsCompleted)
			    sessionEstablished.SetResult(true);
			
			// The "Feed" and "TodaysPick" home details are fetched at the same time.
			var feedDetailsTask = FeedService.Instance.GetHomeDetailsCached("Feed");
			var todaysPickTask =  FeedService.Instance.GetHomeDetailsCached("TodaysPick");
			await Task.WhenAll(feedDetailsTask, todaysPickTask);
			_cts.Token.ThrowIfCancellationRequested();

			await DatabaseService.DownloadUpdatedDatabase();

			// When no Login consumed IsLoggingIn during session creation (for example, nothing was
			// saved in the keychain), waiters are released with an empty LoginResponse. After a
			// password restore, Login has already set IsLoggingIn to null, so tcs is null here.
			await Task.Run(() => {
                var tcs = IsLoggingIn;
				if (tcs != null && !tcs.Task.IsCompleted) {
                    tcs.SetResult(new LoginResponse());
					IsLoggingIn = null;
                }
			});

			_cts.Token.ThrowIfCancellationRequested();
			// Not awaited, so this method returns while user data loads in the background;
			// completion shows up through WaitForInitializationTask and InitializationComplete.
			InitializeAllUserDataWithCancellationToken(_cts);
		}

		/// <summary>
		/// Runs on the thread pool. Any exception, cancellation included, is logged and swallowed,
		/// and WaitForInitializationTask is still completed so waiters are not stranded.
		/// </summary>
		public async Task InitializeAllUserDataWithCancellationToken(CancellationTokenSource _cts)
		{
			await Task.Run(async () =>
				{
					try
					{
						IsInitializing = true;
						if (WaitForInitializationTask.Task.IsCompleted)
							WaitForInitializationTask = new TaskCompletionSource<bool>();
						_cts.Token.ThrowIfCancellationRequested();
						// The cart loads first because its DeliveryAddressId chooses the current
						// address below.
						var cart = await CartService.Instance.GetCartDetailCached(true);
						if (IsLoggedIn)
						{
							_cts.Token.ThrowIfCancellationRequested();
							var addresslist = await AddressService.Instance.ListAddressesCached();
							if (cart.DeliveryAddressId != null)
							{
								// The cart's delivery address, looked up in the cached list by id,
								// becomes the current address.
								AddressService.Instance.CurrentAddress = addresslist[cart.DeliveryAddressId.Value];
							}
							// Switch catalog if we have an address
							if (AddressService.Instance.CurrentAddress != null)
							{
								// The catalog depends on the address, so it is switched only once
								// an address is known.
								await DatabaseService.SwitchCatalogIfNeeded();
							}
						}
						_cts.Token.ThrowIfCancellationRequested();
						// Runs for logged-in and anonymous users alike.
						await ProductService.Instance.RefreshCache();

						if (InitializationComplete != null)
							InitializationComplete();
					}
					catch (Exception exception)
					{
						Log.Exception(exception);
					}

					// Reached after both success and a caught failure.
					if (!WaitForInitializationTask.Task.IsCompleted)
						WaitForInitializationTask.SetResult(true);
					IsInitializing = false;
				});
		}

		/// <summary>
		/// Startup without cancellation. It also starts the express service and finishes the splash
		/// screen once the home feed details arrive, before the database download, and then starts
		/// the user-data load without awaiting it.
		/// </summary>
		public async Task Initialize()
		{
			if (sessionEstablished == null || sessionEstablished.Task.IsFaulted || sessionEstablished.Task.IsCanceled || sessionEstablished.Task.IsCompleted)
				sessionEstablished = new TaskCompletionSource<bool>();
			IsLoggingIn = new TaskCompletionSource<LoginResponse>();

			DefaultUserName = FileHelper.ReadFile(Path.Combine(FileHelper.GetCachesDirectory(), "username")) ?? "";
            if (!string.IsNullOrEmpty(DefaultUserName))
            {
                AnalyticsService.UserIdentified(DefaultUserName);
            }

			var registerUrlTask = FdApiClientUrl.RegisterUrl(FdApiClient.Instance._client);
			var sessionTask = CreateSession(false);
			await Task.WhenAll(registerUrlTask, sessionTask);
			if (!sessionEstablished.Task.IsCompleted)
			    sessionEstablished.SetResult(true);
			
			ExpressService.Instance.Initialize();

			var feedDetailsTask = FeedService.Instance.GetHomeDetailsCached("Feed");
			var todaysPickTask =  FeedService.Instance.GetHomeDetailsCached("TodaysPick");
			await Task.WhenAll(feedDetailsTask, todaysPickTask);

			SplashScreenHelper.Instance.PostFinishSplashScreen();

			await DatabaseService.DownloadUpdatedDatabase();

			await Task.Run(() => {
                var tcs = IsLoggingIn;
				if (tcs != null && !tcs.Task.IsCompleted) {
                    tcs.SetResult(new LoginResponse());
					IsLoggingIn = null;
                }
			});
			
			this.InitializeAllUserData ();
		}
			

		/// <summary>
		/// Queries the server only while no "hasSeenGoGreenAlert" marker file exists. A server "Y"
		/// records "Y" (nothing more to do) and "I" records "N" so ShowPaperlessAlertIfNeeded will
		/// show the alert. A failed request, a null value or any other value writes nothing, so the
		/// check repeats on the next call.
		/// </summary>
		public async Task PaperlessAlertCheck()
		{
			if (!FileHelper.FileExists(Path.Combine(FileHelper.GetCachesDirectory(), "hasSeenGoGreenAlert")))
			{
				var request = await GetMobileGoGreenPreferences();
				if (!request.Success)
				{
					return;
				}
				if (request.isGoGreen == null)
				{
					return;
				}
				switch (request.isGoGreen)
				{
					case "Y":
						FileHelper.WriteAllBytes(Path.Combine(FileHelper.GetCachesDirectory(), "hasSeenGoGreenAlert"), "Y");
						return;
					case "I":
						FileHelper.WriteAllBytes(Path.Combine(FileHelper.GetCachesDirectory(), "hasSeenGoGreenAlert"), "N");
						return;
				}
			}
		}

		/// <summary>
		/// Acts on the marker that PaperlessAlertCheck wrote. "N" shows the alert and then sends
		/// the acknowledgment; "Resend" only sends it again. Success writes "Y" so neither happens
		/// again, and failure writes "Resend". Example: marker "N" and the request fails, so the
		/// alert shows once, the marker becomes "Resend", and the next call retries without an
		/// alert.
		/// </summary>
		public async Task ShowPaperlessAlertIfNeeded()
		{
			if (!FileHelper.FileExists(Path.Combine (FileHelper.GetCachesDirectory (), "hasSeenGoGreenAlert"))) 
			{
				return;
			}
			var result = FileHelper.ReadFile(Path.Combine(FileHelper.GetCachesDirectory(), "hasSeenGoGreenAlert"));
			if (result == "N")
			{
				var title = "Hey, we've gone paperless!";
                var message = "We’re now 100% paperless on all orders. Your statement was sent to the email address we have on file. All receipts and invoices can be found in Your Orders section.";
                AlertHelper.ShowAlert(title, message, new string[] {"OK"});
			}
			var resend = "Resend";
			if (result == "N" || result == resend)
			{
				var response = await AccountService.Instance.SetMobileGoGreenPreferences(true);
				if (response.Success)
				{
					FileHelper.WriteAllBytes(Path.Combine(FileHelper.GetCachesDirectory(), "hasSeenGoGreenAlert"), "Y");
				}
				else
				{
					FileHelper.WriteAllBytes(Path.Combine(FileHelper.GetCachesDirectory(), "hasSeenGoGreenAlert"), resend);
				}
			}

		}

		public async Task PostInitialize(Address userLocation)
		{
            // The catalog key for the address is resolved first, then the database for that
            // catalog is downloaded.
            await DatabaseService.DownloadUpdatedDatabase(await CatalogService.GetCatalogKeyForAddress(userLocation));
		}

		public string CreateSocialUsername(string username, string provider)
		{
			// Builds the keychain public data for social logins; provider "x" and user "a" give
			// "social:x:a".
			return "social:" + provider + ":" + username;
		}

		public string DecodeSocialUsername(string username)
		{
			// Only a split into exactly three parts is decoded: "social:x:a" gives "a", while a
			// name holding another ':' (such as "social:x:a:b") is returned whole.
			var result = username.Split (':');
			if (result.Length == 3) 
			{
				return result [2];
			} 
			else 
			{
				return username;
			}
		}

		/// <summary>
		/// Gives the provider part under the same three-part rule; a name that does not decode
		/// comes back unchanged, not null.
		/// </summary>
		public string DecodeSocialContext(string username)
		{
			var result = username.Split (':');
			if (result.Length == 3) 
			{
				return result [1];
			} 
			return username;
		}

		public bool CheckIsSocialLogin(string username)
		{
			// Ordinal comparison, so the prefix must match case exactly.
			if (username.StartsWith ("social:", StringComparison.Ordinal)) 
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Saves the provider token as keychain private data under the encoded social name, which
		/// RestoreLogin later sends back through SocialService. Unlike Login, it does not write the
		/// cached username file. Nothing here is awaited, so it finishes synchronously.
		/// </summary>
		public async Task InitializeSocialLogin(SocialLoginResponse response, string token, string provider)
		{
					DefaultUserName = response.Username;
					// Sucessful Login
		            Talvador.Core.Providers.Keychain?.SaveKeychainData("fdxkeychain", CreateSocialUsername(response.Username, provider), token);
		            ProcessLoginResponse(response, provider);
                    OnLoginAction?.Invoke();
		}

		public async Task CreateSession(bool forceClearOnExpiry)
        {
			if (sessionEstablished == null || sessionEstablished.Task.IsFaulted || sessionEstablished.Task.IsCanceled || sessionEstablished.Task.IsCompleted)
				sessionEstablished = new TaskCompletionSource<bool>();
            var isRestored = false;
			// This first check is replaced below unless the restore succeeds, in which case its
			// Configuration sets the middle-tier URL.
			var sessionResponse = await SessionService.Instance.GetSessionCheck();

   			if (RestoreUsername())
            {
                // For saved password credentials this goes through Login, which also completes
                // IsLoggingIn.
                var loginResponse = await RestoreLogin();
                if (loginResponse.HasErrors)
                {
					// Cookies are cleared only while connected, so an offline failure keeps them.
					// The keychain entry survives here; Login removes it only on an authentication
					// error.
					if (FdApiClient.Instance.IsConnected)
					{
                        InsightsHelper.Warn(new Exception("InitializeSocialLogin:RestoreUsername error so clearing credentials"));
						ClearCookies();
					}
                }
                else
                {
                    isRestored = true;
                    var sessionCheckResponse = await SessionService.Instance.GetSessionCheckCached();
                    if (!sessionCheckResponse.LoggedIn)
                    {
                        // Marks the cached session response as logged in so it agrees with the
                        // restored login.
                        sessionCheckResponse.LoggedIn = true;
                    }
                }
            }
            
            if (!isRestored)
            {
				// Callers can force cookies to be dropped before the fresh check when nothing was
				// restored.
				if (forceClearOnExpiry)
				{
					ClearCookies();
				}
                // Fetched again so the result reflects any cookies just cleared.
                sessionResponse = await SessionService.Instance.GetSessionCheck();
                if (sessionResponse.SessionExpired)
                {
                    InsightsHelper.Warn(new Exception("InitializeSocialLogin:SessionExpired so clearing credentials"));
                    ClearCookies();
                    // After an expired session, the cookies are cleared and the session is checked
                    // once more to get a new one.
                    sessionResponse = await SessionService.Instance.GetSessionCheck();
                }
            }

			if (sessionResponse?.Configuration != null) {
				// Appends '/' to the configured middle-tier base.
				FdApiClientUrl.MiddleTierUrl = sessionResponse.Configuration.MiddleTierUrl + "/";
			}

			if (!sessionEstablished.Task.IsCompleted)
				sessionEstablished.SetResult(true);
		}

		/// <summary>
		/// Same background load as InitializeAllUserDataWithCancellationToken, without the
		/// cancellation checks.
		/// </summary>
		public async Task InitializeAllUserData()
		{
			await Task.Run(async () =>
            {
                try
                {
		            IsInitializing = true;
		            if (WaitForInitializationTask.Task.IsCompleted)
		                WaitForInitializationTask = new TaskCompletionSource<bool>();
                    var cart = await CartService.Instance.GetCartDetailCached(true);
		            if (IsLoggedIn)
		            {
		                var addresslist = await AddressService.Instance.ListAddressesCached();
		                if (cart.DeliveryAddressId != null)
		                {
		                    AddressService.Instance.CurrentAddress = addresslist[cart.DeliveryAddressId.Value];
		                }
		                // Switch catalog if we have an address
		                if (AddressService.Instance.CurrentAddress != null)
		                {
		                    await DatabaseService.SwitchCatalogIfNeeded();
		                }
		            }
		            await ProductService.Instance.RefreshCache();

		            if (InitializationComplete != null)
		                InitializationComplete();
                } 
                catch(Exception exception)
                {
                    Log.Exception(exception);
                }

                if (!WaitForInitializationTask.Task.IsCompleted)
                    WaitForInitializationTask.SetResult(true);
		        IsInitializing = false;
		    });
		}

		/// <summary>
		/// Returns false at once when no login is pending. Because Login sets IsLoggingIn to null
		/// after completing it, a call made after a finished login also returns false.
		/// </summary>
		public async Task<bool> WaitForLogin()
		{
			var loggingIn = IsLoggingIn;
			return loggingIn != null && !(await loggingIn.Task).HasErrors;
		}

		/// <summary>
		/// Every response, failed or not, completes IsLoggingIn. On errors only an authentication
		/// error deletes the saved credentials. On success the username goes to the cache file,
		/// DefaultUserName and the keychain (with the password); then state is filled,
		/// OnLoginAction fires and wallet and session setup start.
		/// </summary>
		public async Task<LoginResponse> Login(string username, string password)
        {

			var response = await FdApiClient.Instance.GetResponse<LoginResponse>(new LoginRequest(username, password, FdApiClientUrl.TransactionSource));
			lock (lockObject) {
				// Creates a source when none is pending so SetResult always has a target; that
				// source is dropped right after.
				if (IsLoggingIn == null)
					IsLoggingIn = new TaskCompletionSource<LoginResponse>();
				IsLoggingIn.SetResult (response);
			}
			IsLoggingIn = null;

            if (response.HasErrors)
            {
                AnalyticsService.TrackFailedLoginEvent();
                if (response.AuthenticationError)
                {
                    ClearCredentials();
                }
                return response;
            }

			FileHelper.WriteAllBytes(Path.Combine(FileHelper.GetCachesDirectory(), "username"), username);
			DefaultUserName = username;
			Talvador.Core.Providers.Keychain?.SaveKeychainData("fdxkeychain", username, password);
            ProcessLoginResponse(response);
            LoginResponseResult = response;
            OnLoginAction?.Invoke();

            PaymentService.InitPayPalWallet(PaymentService.paypal);
            PaymentService.InitPayPalWallet(PaymentService.venmo);
            // Not awaited, so Login returns before this session check finishes.
            SessionService.Instance.GetSessionCheck();

	        return response;
        }

        /// <summary>
        /// An optional new name is applied before the request. On errors nothing else changes; on
        /// success state is refreshed without touching the keychain or raising OnLoginAction.
        /// </summary>
        public async Task<LoginResponse> LoginRefresh(String newUserName = null)
        {
            if (newUserName != null)
            {
                CurrentUserName = newUserName;
            }
            var response = await FdApiClient.Instance.GetResponse<LoginResponse>(new LoginRefreshRequest());
            if (response.HasErrors) return response;
            ProcessLoginResponse(response);
            return response;
        }

		/// <summary>
		/// Server errors are only logged; local credentials are cleared anyway. Session, cart and
		/// products are then refreshed in order so later data is for an anonymous user. skipAction
		/// suppresses OnLogoutAction; UpdateAccount uses it because it logs back in right away.
		/// </summary>
		public async Task<LogoutResponse> Logout(bool skipAction = false)
        {
            AnalyticsService.TrackLogoutEvent();
            var response = await FdApiClient.Instance.GetResponse<LogoutResponse>(new LogoutRequest());
            if (response.Errors.Count > 0)
            {
                InsightsHelper.Warn(new Exception("Logout Error:" + response.ErrorString));
            }
			ClearCredentials();
            CurrentLoginResponse = null;
            await SessionService.Instance.GetSessionCheck();
			await CartService.Instance.GetCartDetailCached(true);
			await ProductService.Instance.RefreshCache();
			OrderService.Instance.PendingOrderCache = null;
			OrderService.Instance.ShouldShowAddToPendingOverlay = true;
            if (!skipAction)
            {
                OnLogoutAction?.Invoke();
            }
            
            return response;
        }

        /// <summary>
        /// Deleting the keychain entry makes IsLoggedIn false. Cookies and CurrentLoginResponse are
        /// left as they were.
        /// </summary>
        public void ClearCredentials()
        {
			Talvador.Core.Providers.Keychain?.DeleteKeychainData("fdxkeychain");
			CurrentUserName = DefaultUserName;
			CurrentFirstName = String.Empty;
			CurrentLastName = String.Empty;
			CurrentUserOrderCount = 0;
			ChefTable = false;
        }

		/// <summary>
		/// Clears HTTP cookies and both wallet linkages, leaving the keychain entry in place.
		/// </summary>
		public void ClearCookies()
        {
            FdApiClient.Instance.ClearCookies();
            PaymentService.ClearOldLinkage(PaymentService.paypal);
			PaymentService.ClearOldLinkage(PaymentService.venmo);
        }

		/// <summary>
		/// Sets CurrentUserName from the keychain without a network call, decoding social entries.
		/// Returns whether an entry exists.
		/// </summary>
		public bool RestoreUsername()
		{
			var credentials = Talvador.Core.Providers.Keychain?.GetKeychainData("fdxkeychain");
			if (credentials != null)
			{
				if (this.CheckIsSocialLogin (credentials.PublicData))
				{
					var socialName = this.DecodeSocialUsername (credentials.PublicData);
					CurrentUserName = socialName;
				}
				else
				{
					CurrentUserName = credentials.PublicData;
				}

				return true;
			} 
			else
			{
				return false;
			}
		}

        public void ProcessLoginResponse(LoginResponse response, string provider = null)
        {
            // Copies the server profile into local state; provider is null for password and
            // refresh logins.
            CurrentLoginResponse = response;
            AcknowledgedTerms = response.TCAcknowledge;
			CurrentUserName = response.Username;
			CurrentFirstName = response.FirstName;
			CurrentLastName = response.LastName;
            CurrentUserID = response.FdUserId;
			CurrentUserOrderCount = response.OrderCount;
			ChefTable = response.ChefTable;
            FDXDPEnabled = response.FDXDPEnabled;
            ERPCustomerPK = response.ERPCustomerPK;
		    AnalyticsService.signInWithUser(ERPCustomerPK);
			AnalyticsService.UserIdentified (CurrentUserName, provider, ERPCustomerPK);
			AnalyticsService.TrackEvent ("Login", "Login");
            AnalyticsService.TrackSuccessfulLoginEvent();
        }

		/// <summary>
		/// Uses Keychain without a null check, so a keychain provider must be registered. A
		/// password entry goes through Login, which rewrites the keychain. A social entry sends the
		/// stored token and decoded provider to SocialService with "SIGNIN".
		/// </summary>
		public async Task<LoginResponse> RestoreLogin()
		{
			var credentials = Talvador.Core.Providers.Keychain.GetKeychainData("fdxkeychain");
			if (credentials == null) 
			{
				// No login on file
				return new LoginResponse () { ErrorString = "No Login On File" };
			}
			if (!this.CheckIsSocialLogin (credentials.PublicData)) 
			{
				// Standard login
				return await Login (credentials.PublicData, credentials.PrivateData);
			} 
			else 
			{
				return await SocialService.Instance.SocialConnect(credentials.PrivateData, DecodeSocialContext(credentials.PublicData), "SIGNIN");
			}
		}

		/// <summary>
		/// Gives the provider for a social login, and null for a password login or when nothing is
		/// saved.
		/// </summary>
		public string CurrentSocialType()
		{
			var credentials = Talvador.Core.Providers.Keychain.GetKeychainData("fdxkeychain");
			if (credentials != null) 
			{
				if (this.CheckIsSocialLogin (credentials.PublicData))
				{
					return this.DecodeSocialContext (credentials.PublicData);
				}
			}
			return null;
		}

		/// <summary>
		/// Changes either the username or the password: when newUsername is given, newPassword is
		/// left out of the request. On success it logs out silently and logs back in with the new
		/// values, or the old ones where none were given.
		/// </summary>
		public async Task<UserAccountUpdateResponse> UpdateAccount(string oldUsername, string newUsername, string oldPassword, string newPassword)
		{
			var request = new UserAccountUpdateRequest { OldPassword = oldPassword, OldUserName = oldUsername };
			if (newUsername == null)
				request.NewPassword = newPassword;
			else
				request.NewUserName = newUsername;

			var response = await FdApiClient.Instance.GetResponse<UserAccountUpdateResponse>(request);
			if (!response.HasErrors)
			{
				await Logout (true);
				await this.Login (newUsername ?? oldUsername, newPassword ?? oldPassword);
				// Register stores the email as the first name. If that placeholder is still in
				// place (compared ignoring case), it follows the new username: first name "old"
				// and new username "new" give first name "new", and the last name is kept.
				if(CurrentFirstName?.ToLower() == oldUsername?.ToLower()&& newUsername != null)
				{				
					await SetUserNamesRequest (newUsername, CurrentLastName);
				}
			}
			return response;
		}

		public async Task<SetMobilePreferencesResponse> SetMobileNumber(string MobileNumber)
        {
            var request = new SetMobilePreferencesRequest();
            request.MobileNumber = MobileNumber;
		    // The cached cart's number is updated before the request and whatever its result, so
		    // the cart must already be cached.
		    CartService.Instance._cachedCartDetail.MobileNumber = MobileNumber;
            return await SetMobilePrefs(request);
        }

		public async Task<SetMobilePreferencesResponse> SetMobilePrefs(SetMobilePreferencesRequest request)
		{
			return await FdApiClient.Instance.GetResponse<SetMobilePreferencesResponse>(request);
		}

        public async Task<SetOrderLevelMobilePreferencesResponse> SetOrderLevelMobilePreferences(SetOrderLevelMobilePreferencesRequest request)
        {
            return await FdApiClient.Instance.GetResponse<SetOrderLevelMobilePreferencesResponse>(request);
        }

        public async Task<SetOrderLevelMobileResponse> SetOrderLevelMobile(SetOrderLevelMobileRequest request)
        {
            return await FdApiClient.Instance.GetResponse<SetOrderLevelMobileResponse>(request);
        }

        public async Task<GetMobilePreferencesResponse> GetMobilePrefs()
        {
            return await FdApiClient.Instance.GetResponse<GetMobilePreferencesResponse>(new GetMobilePreferencesRequest());
        }

		public async Task<SetEmailPreferencesResponse> SetEmailPreferences(SetEmailPreferencesRequest request)
		{
			return await FdApiClient.Instance.GetResponse<SetEmailPreferencesResponse>(request);
		}

		public async Task<GetEmailPreferencesResponse> GetEmailPreferences(GetEmailPreferencesRequest request)
		{
			return await FdApiClient.Instance.GetResponse<GetEmailPreferencesResponse>(request);
		}

		public async Task<AcknowledgeTermsAndConditionsResponse> SetAcknowledgeTerms(AcknowledgeTermsAndConditionsRequest request)
		{
			return await FdApiClient.Instance.GetResponse<AcknowledgeTermsAndConditionsResponse>(request);
		}

		public async Task<RegistrationResponse> Register(string email, string password)
		{
			// Placeholder names: the email as first name and the unverified marker as last name,
			// until SetUserNamesRequest replaces them.
			var request = new RegistrationRequest () {
				Email = email,
				Password = password,
				FirstName = email,
				LastName = UnverifiedSymbol,
			};
			var response = await this.RegistrationRequest (request);
			if (!response.HasErrors)
			{
				// A successful registration logs in at once, which stores credentials and raises
				// OnLoginAction.
				await Instance.Login (email, password);
				AnalyticsService.TrackSuccessfulSignupEvent();
			}
			else
			{
                AnalyticsService.TrackFailedSignupEvent();
			}
			return response;
		}

		public async Task<RegistrationResponse> RegistrationRequest(RegistrationRequest request)
		{
			return await FdApiClient.Instance.GetResponse<RegistrationResponse>(request);
		}

		public async Task<EmailCaptureExResponse> EmailCaptureExRequest(string email, string zip)
		{
			return await FdApiClient.Instance.GetResponse<EmailCaptureExResponse>(new EmailCaptureExRequest(email, zip));
		}

		public async Task<UserAccountGetNameResponse> GetUserNamesRequest()
		{
			return await FdApiClient.Instance.GetResponse<UserAccountGetNameResponse>(new UserAcountGetNameRequest());
		}

		public async Task<FdResponse> SetUserNamesRequest(string firstName, string lastName)
		{
			// Local names change only on success; a real last name here clears the unverified
			// state.
			var response =  await FdApiClient.Instance.GetResponse<FdResponse>(new UserAcountSetNameRequest() { FirstName = firstName, LastName = lastName });
			if (!response.HasErrors)
			{
				CurrentFirstName = firstName;
				CurrentLastName = lastName;
			}
			return response;
		}

		public async Task<FdResponse> ForgotPassword(string email)
		{
			return await FdApiClient.Instance.GetResponse<FdResponse>(new ForgotPasswordRequest(email));
		}

		/// <summary>
		/// True only with at least one saved payment and at least one order whose status is
		/// "delivered" after trimming and lowercasing. Statuses " Delivered " and "Pending" give a
		/// count of 1, so the result is true; null Orders counts as 0.
		/// </summary>
		public async Task<bool> AllowAddCheckingAccount()
		{
			var getPaymentsResponse = await PaymentService.Instance.GetPaymentsCached();
			if (getPaymentsResponse != null && getPaymentsResponse.AllPayments.Any())
			{
				var orderResponse = await OrderService.Instance.GetOrderHistory();

				if (orderResponse != null) {
					var count = orderResponse.Orders?.Where(o => o.Status.Trim().ToLower() == "delivered").Count() ?? 0;
				    return count > 0;
				}
			}
			return false;
		}

		public async Task<GetMobileGoGreenPreferencesResponse> GetMobileGoGreenPreferences()
		{
			var request = new GetMobileGoGreenPreferencesRequest();
			return await FdApiClient.Instance.GetResponse<GetMobileGoGreenPreferencesResponse>(request);
		}

		public async Task<SetMobileGoGreenPreferencesResponse> SetMobileGoGreenPreferences(bool acknowledgment)
		{
			var request = new SetMobileGoGreenPreferencesRequest();
			request.HasAcknowledgedGoGreen = acknowledgment;
			return await FdApiClient.Instance.GetResponse<SetMobileGoGreenPreferencesResponse>(request);
		}

		public async Task<ViewedFeatureImpressionsResponse> ViewedFeatureImpressions()
        {
			// Records an impression for a fixed feature id.
			return await FdApiClient.Instance.GetResponse<ViewedFeatureImpressionsResponse>(new ViewedFeatureImpressionsRequest() { FeatureId = "dpTrialOfferCheckout" });
			
		}

		public async Task<DeliveryPassInfoAllResponse> GetDeliveryPassInfoAll()
		{
			// Cached in DeliveryPassInfoAll as well as returned.
			DeliveryPassInfoAll =  await FdApiClient.Instance.GetResponse<DeliveryPassInfoAllResponse>(new DeliveryPassInfoAllRequest());
			return DeliveryPassInfoAll;
		}

		public async Task<DeliveryPassFreeTrialInfoResponse> GetDeliveryPassFreeTrialInfo()
		{
			DeliveryPassFreeTrialInfo =  await FdApiClient.Instance.GetResponse<DeliveryPassFreeTrialInfoResponse>(new DeliveryPassFreeTrialInfoRequest());
			return DeliveryPassFreeTrialInfo;
		}
		public async Task<SetDeliveryPassFreeTrialResponse> SetDeliveryPassFreeTrial()
		{
			return await FdApiClient.Instance.GetResponse<SetDeliveryPassFreeTrialResponse>(new SetDeliveryPassFreeTrialRequest());
		}


		public async Task<DeliveryPassInfoResponse> GetDeliveryPassInfo()
		{
			DeliveryPassInfo = await FdApiClient.Instance.GetResponse<DeliveryPassInfoResponse>(new DeliveryPassInfoRequest());
			return DeliveryPassInfo;
		}
       
    	public async Task<DeliveryPassPlansInfo> GetDeliveryPassPlans()
    	{
    		var response = await FdApiClient.Instance.GetResponse<GetAllDeliveryPassPlansResponse>(new GetAllDeliveryPassPlansRequest());
    		// Gives only the plans and does not cache them.
    		return response.DeliveryPasses;
    	}

		/// <summary>
		/// Shows the banner by default until both the login response and pass info are loaded, then
		/// follows the server flag.
		/// </summary>
		public bool DisplayDPBanner()
		{
			// Not logged in yet on console start up user
			if (CurrentLoginResponse == null)
				return true;
			if (DeliveryPassInfo == null)
				return true;

			return CurrentLoginResponse.ShowDeliveryPassBanner;
		}

		/// <summary>
		/// Same defaults as DisplayDPBanner, but follows the purchase-eligibility flag.
		/// </summary>
		public bool EligibleToPurchaseDP()
		{
			// Not logged in yet on console start up user
			if (CurrentLoginResponse == null)
				return true;
			if (DeliveryPassInfo == null)
				return true;

			return CurrentLoginResponse.PurchaseDlvPassEligible;
		}



		/// <summary>
		/// Gives the first promo warning, or an empty string when it is blank or whitespace;
		/// CurrentLoginResponse must be non-null.
		/// </summary>
		public string GetFreeDeliveryPromoMessage1()
		{
			var message = string.Empty;
			if (!string.IsNullOrWhiteSpace(CurrentLoginResponse.DPFreeDeliveryPromoWarning1) ||
				!string.IsNullOrWhiteSpace(CurrentLoginResponse.DPFreeDeliveryPromoWarning1))
			{
				message = CurrentLoginResponse.DPFreeDeliveryPromoWarning1;
			}
			return message;
		}

		public string GetFreeDeliveryPromoMessage2()
		{
			// Same as message 1 for the second warning.
			var message = string.Empty;
			if (!string.IsNullOrWhiteSpace(CurrentLoginResponse.DPFreeDeliveryPromoWarning2) ||
				!string.IsNullOrWhiteSpace(CurrentLoginResponse.DPFreeDeliveryPromoWarning2))
			{
				message = CurrentLoginResponse.DPFreeDeliveryPromoWarning2;
			}
			return message;
		}

		public bool CurrentDPEligibility()
		{
			// Needs both CurrentLoginResponse and DeliveryPassInfo. Eligible with status "Expired"
			// gives true; status "Active" or "Pending" gives false unless the pass-not-found error
			// is present.
			return CurrentLoginResponse.PurchaseDlvPassEligible && (DeliveryPassInfo.Errors.ContainsKey(ApiErrors.DeliveryPassNotFound) || (DeliveryPassInfo.DeliveryPassStatus != "Pending" && DeliveryPassInfo.DeliveryPassStatus != "Active"));
		
		}

		public bool IsDPActiveOrPending()
		{
		    // Null pass info gives false.
		    return (Instance.DeliveryPassInfo != null &&
		            (Instance.DeliveryPassInfo?.DeliveryPassStatus == "Active" ||
		             Instance.DeliveryPassInfo?.DeliveryPassStatus == "Pending"));
		}

        public async Task<GetExpressCalloutResponse> GetExpressCallout()
        {
            return await FdApiClient.Instance.GetResponse<GetExpressCalloutResponse>(new GetExpressCalloutRequest());
        }
    }
}
