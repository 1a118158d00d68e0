/*
 * Wraps the lower-level ApiClient to send FdRequest objects and turns every outcome, including
 * exceptions and missing replies, into a response of the requested type. A shared Instance serves
 * most calls, and GetInstanceByCatalog keeps further clients keyed by a string. Cookies live in
 * the wrapped client's dictionary and are mirrored as JSON into the keychain, so Initialize must
 * run to install the save rule and restore them. When a reply reports an expired session, the
 * client re-authenticates and resends the request once. Failures are reported as InsightsHelper
 * warnings with per-category counters.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

using Talvador.Core;


namespace BELLERIA.Data
{
    public class FdApiClient
    {
        public ApiClient _client = new ApiClient();
        public static FdApiClient Instance = new FdApiClient();
        public bool shouldSimulateSessionExpired = false;
        const string SessionCookieName = "JSESSIONID";
        const string KOOKIE = "KOOKIE";

        public const string SimulateSessionExpiredFlagFilename = "SimulateSessionExpiredFlag.txt";

        public Action<string> ServerDownAction {
            get
            {
                return _client.ServerDownAction;
            }
            set
            {
                _client.ServerDownAction = value;
            }
        }

        public Action<string> AccessDeniedAction {
            get
            {
                return _client.AccessDeniedAction;
            }
            set
            {
                _client.AccessDeniedAction = value;
            }
        }

        /// <summary>
        /// Passes through to the wrapped client's dictionary, which is keyed by cookie name;
        /// setting it replaces the whole map.
        /// </summary>
        public Dictionary<string, CookieJar> Cookies
        {
            get
            {
                return _client.Cookies;
            }
            set
            {
                _client.Cookies = value;
            }
        }

        public void Initialize()
        {
            // Decides for each incoming cookie whether to keep it. A new session cookie may
            // replace an existing one only when it comes from login, session check or social
            // connect; anywhere else the existing session is kept and false is returned. Every
            // kept cookie is stored by name, and the whole set is then rewritten to the keychain.
            _client.ShouldSaveCookie = (cookie, endpoint) =>
            {
                if (cookie.Name == SessionCookieName//It's our session cookie
                    && Cookies.TryGetValue(SessionCookieName, out CookieJar currentSessionCookie)//We have a session cookie already
                    && !endpoint.Contains("/securelogin/") && !endpoint.Contains("/session/check/") && !endpoint.Contains("/social/socialConnect/"))//Not from one of these endpoints
                {
                    return false;
                }

                Cookies[cookie.Name] = cookie;
                var allCookies = JsonHelper.Serialize(Cookies.Values.ToList());
                Providers.Keychain?.SaveKeychainData(KOOKIE, KOOKIE, allCookies);

                return true;
            };

            var data = Providers.Keychain?.GetKeychainData(KOOKIE);
            if (data != null)
            {
                // Restores only cookies whose domain appears within the current base URL, so this
                // step relies on ApiUrlBase being set whenever stored data exists. The names do
                // not repeat, because the saved list is written from a dictionary keyed by name,
                // so ToDictionary meets no duplicates.
                var storage = JsonHelper.Deserialize<List<CookieJar>>(data.PrivateData).Where(c => _client.ApiUrlBase.Contains(c.Domain));
                Cookies = storage.ToDictionary(s => s.Name);
            }
        }

        public void ClearCookies()
        {
            Cookies = new Dictionary<string, CookieJar>();
            // Clears both the in-memory map and the persisted copy, so a later Initialize restores
            // nothing.
            Providers.Keychain?.DeleteKeychainData(KOOKIE);
        }

        public static Dictionary<string, FdApiClient> InstancesByCatalog = new Dictionary<string, FdApiClient>();
        /// <summary>
        /// Creates a client the first time a key is used and returns that same client afterwards.
        /// These clients are separate from Instance, and this method does not initialize them.
        /// </summary>
        public static FdApiClient GetInstanceByCatalog(string key)
        {
            FdApiClient inst;
            if (!InstancesByCatalog.TryGetValue(key, out inst))
            {
                InstancesByCatalog[key] = inst = new FdApiClient();
            }

            return inst;
        }

        /// <summary>
        /// False after a call has thrown, until a later call completes without an exception.
        /// </summary>
        public bool IsConnected => !networkFailHasBeenShown;
        private bool networkFailHasBeenShown = false;
        public async Task<T> GetResponse<T>(FdRequest theRequest) where T : FdResponse, new()
        {
            try
            {

                if (_client == null)
                {
                    InsightsHelper.Warn(new Exception("API Client is NULL"));
                }

                // A missing base URL is registered before anything is sent.
                if (_client.ApiUrlBase == null)
                {
                    InsightsHelper.Warn(new Exception("Client base URL is NULL"));
                    await FdApiClientUrl.RegisterUrl(_client);
                }

                // Sensor data has to be attached before the send, for the endpoints that need it.
                SetupSensorData(theRequest);

                T response = new T();

                await Task.Run(async () =>
                {
                    response = await _client.GetResponse<T>(theRequest);//This is the call
                });

                // A missing reply becomes an empty response with an error string, never null.
                if (response == null)
                {
                    InsightsHelper.Warn(new Exception("No response recieved"));
                    var r = new T();
                    r.ErrorString = "No response recieved";
                    return r;
                }

                if (response.HasErrors)
                {
                    LogResponseErrorForRequest(response, theRequest);

                    if (response.SessionExpiredError)
                    {
                        // The result of the refresh is not checked. The retry below runs even when
                        // re-authentication failed, and it returns whatever the server then
                        // answers.
                        await UpdateExpiredSession();
                        if (!theRequest.Endpoint.Contains("submitorder"))//Don't retry the submit order endpoint
                        {
                            // Only one retry is made: a second expired-session reply is logged and
                            // returned, not refreshed again. For the excluded endpoint, the first
                            // error response is returned as is.
                            await Task.Run(async () =>
                            {
                                response = await _client.GetResponse<T>(theRequest);//This is the second call
                            });
                        }

                        if (response == null)
                        {
                            InsightsHelper.Warn(new Exception("No response recieved after retry"));
                            var r = new T();
                            r.ErrorString = "No response recieved";
                            return r;

                        }

                        if (response.HasErrors)
                        {
                            LogResponseErrorForRequest(response, theRequest);
                        }
                    }
                }

                // Error replies also reach this line, so any call that does not throw clears the
                // failure flag.
                networkFailHasBeenShown = false;
                return response;
            }
            catch (Exception e)
            {
                InsightsHelper.Warn(new Exception("FdApiClient Fail: " + theRequest + " " + e.GetType() + " : " + e.Message));
                if (!networkFailHasBeenShown)
                {
                    networkFailHasBeenShown = true;
                }

                // Exceptions are never passed on to the caller from here; they become an ERROR
                // status with a message meant for the user.
                T r = new T();
                r.Status = ResponseStatus.ERROR;
                r.ErrorString = "Sorry, something went wrong. Please try again later.";
                return r;
            }
        }

        public void SetupSensorData(FdRequest theRequest)
        {
            // Only login, registration and account-update endpoints refresh the static sensor
            // data. Other requests leave the value that was last set, and that value is shared by
            // every client.
            if (theRequest.Endpoint.Contains("securelogin") || theRequest.Endpoint.Contains("register") || theRequest.Endpoint.Contains("account/update"))
            {
                ApiClient.SensorDataInfo = AnalyticsService.GetSensorData();
            }
        }

        public void LogResponseErrorForRequest(FdResponse response, FdRequest request)
        {
            // Every call counts a total and logs the request, adding the error string as a pair
            // when it is non-empty. After that, at most one category is logged, checked in the
            // order expired, system, authentication, invalid.
            InsightsHelper.Warn(new Exception("RESPONSE_ERROR_TOTAL"));

            StringPairs pairs = null;
            if (response.ErrorString != null && response.ErrorString != string.Empty)
            {
                pairs = new StringPairs();
                pairs.Add("Error String", response.ErrorString);
            }
            InsightsHelper.Warn(new Exception("RESPONSE_ERROR: " + request), pairs);

            if (response.SessionExpiredError)
            {
                InsightsHelper.Warn(new Exception("ERR_SESSION_EXPIRED_TOTAL"));
                InsightsHelper.Warn(new Exception("ERR_SESSION_EXPIRED: " + request));
            }
            else if (response.SystemError)
            {
                InsightsHelper.Warn(new Exception("SYSTEM_ERROR_TOTAL"));
                InsightsHelper.Warn(new Exception("SYSTEM_ERROR: " + request));
            }
            else if (response.AuthenticationError)
            {
                InsightsHelper.Warn(new Exception("AUTHENTICATION_ERROR_TOTAL"));
                InsightsHelper.Warn(new Exception("AUTHENTICATION_ERROR: " + request));
            }
            else if (response.SessionInvalidError)
            {
                InsightsHelper.Warn(new Exception("SESSION_INVALID_EXCEPTION_TOTAL"));
                InsightsHelper.Warn(new Exception("SESSION_INVALID_EXCEPTION: " + request));
            }
        }

        public async Task<bool> UpdateExpiredSession()
        {
            bool hasErrors = false;
            BasicCredentials credentials = Providers.Keychain?.GetKeychainData("fdxkeychain");
            if (credentials != null)
            {
                // Stored credentials lead to a password login, unless they belong to a social
                // login, which is re-run from its decoded context instead. With no stored
                // credentials, only a session check is made.
                if (!AccountService.Instance.CheckIsSocialLogin(credentials.PublicData))
                {
                    LoginRequest loginRequest = new LoginRequest(credentials.PublicData, credentials.PrivateData, FdApiClientUrl.TransactionSource);
                    SetupSensorData(loginRequest);
                    LoginResponse response = await _client.GetResponse<LoginResponse>(loginRequest);
                    if (response != null && response.HasErrors)
                    {
                        InsightsHelper.Warn(new Exception("SESSION_REFRESH_FAILED: " + loginRequest));
                        LogResponseErrorForRequest(response, loginRequest);
                        hasErrors = true;
                    }
                }
                else
                {
                    var requestString = AccountService.Instance.DecodeSocialContext(credentials.PublicData);
                    SocialLoginRequest socialLoginRequest = new SocialLoginRequest(credentials.PrivateData, requestString, "SIGNIN");
                    SocialLoginResponse response = await _client.GetResponse<SocialLoginResponse>(socialLoginRequest);
                    // A canceled social sign-in also counts as a failure, and in that case the
                    // stored credentials are cleared as well.
                    if (response != null && (response.HasErrors || response.ResultAction == ResultActions.Canceled))
                    {
                        InsightsHelper.Warn(new Exception("SESSION_REFRESH_FAILED: " + socialLoginRequest));
                        LogResponseErrorForRequest(response, socialLoginRequest);
                        hasErrors = true;
                        AccountService.Instance.ClearCredentials();
                    }
                }
            }
            else
            {
                SessionCheckRequest sessionCheckRequest = new SessionCheckRequest();
                SessionCheckResponse response = await _client.GetResponse<SessionCheckResponse>(sessionCheckRequest);
                if (response != null && response.HasErrors)
                {
                    InsightsHelper.Warn(new Exception("SESSION_REFRESH_FAILED: " + sessionCheckRequest));
                    LogResponseErrorForRequest(response, sessionCheckRequest);
                    hasErrors = true;
                }
            }

            if (hasErrors)
            {
                InsightsHelper.Warn(new Exception("SESSION_REFRESH_FAILED_TOTAL"));
            }

            return hasErrors;
        }
    }
}
