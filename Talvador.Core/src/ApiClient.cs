/*
 * Sends the app's HTTP requests and turns their replies into typed objects. GetResponse reads the
 * endpoint and HTTP method from a BaseRequest subclass, either set on the instance or taken from
 * its EndpointAttribute. It serializes the request to JSON and sends it with the cookies gathered
 * so far. It then parses the reply with JsonHelper, or stores the raw text for HTML replies.
 * Cookies that replies set go back into the shared Cookies dictionary through SaveCookiesOld, so
 * each later call carries what earlier calls received. The static helpers fetch a URL with only
 * SharedUserAgent and no cookies.
 */
using System;
using System.Linq;
using ServiceStack;
using System.Net.Http;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Talvador.Core
{
    public class ApiClient
    {
        /// <summary>
        /// Marker in a reply body that GetResponse treats as maintenance: ServerDownAction gets the
        /// body and default(T) is returned.
        /// </summary>
        private const string ServerDownOutputString = "<meta name=\"mobileapp-pageisdown\" content=\"maintenance\"/>";

		/// <summary>
		/// Prefix joined to each request's Endpoint by plain concatenation, with no slash added;
		/// while it is null, GetResponse returns default(T) without sending.
		/// </summary>
		public string ApiUrlBase;

		/// <summary>
		/// Used only by GetResponse; the static helpers send SharedUserAgent instead.
		/// </summary>
		public string UserAgent;
        public static string SharedUserAgent;

        /// <summary>
        /// Sent as the X-acf-sensor-data header, only by GetResponse and only when the endpoint
        /// contains "securelogin", "register" or "account/update" anywhere in it.
        /// </summary>
        public static string SensorDataInfo;

        public bool OutputResponseToLocalFile;
		/// <summary>
		/// Gets the whole reply body when it contains the maintenance marker.
		/// </summary>
		public Action<string> ServerDownAction { get; set; }
        /// <summary>
        /// Gets the text between the first and second '#' of an HTML-decoded reply that contains
        /// "Access Denied".
        /// </summary>
        public Action<string> AccessDeniedAction { get; set; }

		/// <summary>
		/// Applied to the client only when set; otherwise HttpClient keeps its own default timeout.
		/// </summary>
		public TimeSpan? Timeout;
		/// <summary>
		/// Asked about each cookie a reply sets, with the cookie and the endpoint; null keeps every
		/// cookie, false drops that one.
		/// </summary>
		public Func<CookieJar,string,bool> ShouldSaveCookie;

		/// <summary>
		/// Keyed by upper-cased cookie name, so a later cookie with the same name replaces the
		/// earlier one; every read and write locks on the dictionary itself.
		/// </summary>
		public Dictionary<string, CookieJar> Cookies = new Dictionary<string, CookieJar>();
        public Dictionary<string, int> ApiCallsCount = new Dictionary<string, int>();

        /// <summary>
        /// Plain GET with SharedUserAgent; any exception is swallowed and null comes back, while a
        /// non-success status still returns its response.
        /// </summary>
        public static async Task<HttpResponseMessage> GetAsync(string url)
        {
            try
            {
                using (var httpClientHandler = new HttpClientHandler())
                using (var httpClient = new HttpClient(httpClientHandler))
                {
                    httpClient.DefaultRequestHeaders.Add("User-Agent", SharedUserAgent);
                    return await httpClient.GetAsync(url);
                }
            }
            catch (Exception)
            {

            }
            return null;
        }

        /// <summary>
        /// Returns the body as text only for 200 OK or 202 Accepted; any other status, including
        /// other 2xx codes, throws, and every failure reaches the caller as an exception.
        /// </summary>
        public static async Task<string> DownloadFileAsString(string url)
        {
            try
            {
                using (var httpClientHandler = new HttpClientHandler())
                using (var httpClient = new HttpClient(httpClientHandler))
                {
                    httpClient.DefaultRequestHeaders.Add("User-Agent", SharedUserAgent);
                    var result = await httpClient.GetAsync(url);

                    if (new[] { HttpStatusCode.OK, HttpStatusCode.Accepted }.Contains(result.StatusCode))
                    {
                        return await result.Content.ReadAsStringAsync();
                    }
                    else
                        throw new Exception("Bad httpcode received for url:" + url + " HTTPStatusCode=" + result.StatusCode.ToString());
                }
            }
            catch (TaskCanceledException tcEx)
            {
                if (tcEx.CancellationToken.IsCancellationRequested)
                {
                    throw tcEx;
                }
                else
                {
                    throw tcEx;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Tries up to numberOfRetries times back to back, with no delay, and returns the bytes of
        /// the first 200 or 202 reply. With 3, failures on the first two tries are dropped and the
        /// third is thrown; with 0 or less the loop never runs and null comes back.
        /// </summary>
        public static async Task<byte[]> DownloadFileAsBytes(string url, int numberOfRetries)
        {
            for (int i = 0; i < numberOfRetries; i++)
            {
                try
                {
                    using (var httpClientHandler = new HttpClientHandler())
                    using (var httpClient = new HttpClient(httpClientHandler))
                    {
                        httpClient.DefaultRequestHeaders.Add("User-Agent", SharedUserAgent);
                        var result = await httpClient.GetAsync(url);

                        if (new[] { HttpStatusCode.OK, HttpStatusCode.Accepted }.Contains(result.StatusCode))
                        {
                            var fileContent = await result.Content.ReadAsByteArrayAsync();
                            return fileContent;
                        }
                        else
                            throw new Exception("Bad httpcode received for url:" + url + " HTTPStatusCode=" + result.StatusCode.ToString());
                    }
                }
                catch (TaskCanceledException tcEx)
                {
                    // A cancellation whose token reports it was requested is rethrown at once with
                    // no further tries; any other TaskCanceledException counts as one failed try.
                    if (tcEx.CancellationToken.IsCancellationRequested)
                    {
                        throw tcEx;
                    }
                    else
                    {
                        if (i == numberOfRetries - 1)
                            throw tcEx;
                    }
                }
                catch (Exception ex)
                {
                    if (i == numberOfRetries - 1)
                        throw ex;
                }
            }

            return null;
        }

        private void PrintLine()
        {
        }

        private void PrintRow(params string[] columns)
        {
            string row = "|";

            for (int i = 0; i < columns.Length; i++)
            {
                string column = columns[i];
                int width = i == 0 ? 76 : 22;
                row = row + AlignCentre(column, width) + "|";
            }
        }

        /// <summary>
        /// Text longer than width is cut to width-3 characters plus "...", then centred with any
        /// odd space on the right. Example: "abc" in 8 gives PadRight(8 - 5/2 = 6), which is "abc
        /// ", then PadLeft(8), which is "  abc   ". Empty text gives width spaces.
        /// </summary>
        private string AlignCentre(string text, int width)
        {
            text = text.Length > width ? text.Substring(0, width - 3) + "..." : text;

            if (string.IsNullOrEmpty(text))
                return new string(' ', width);

            return text.PadRight(width - (width - text.Length) / 2).PadLeft(width);
        }

        #region backup 2 to not use ngethttpclient

        /// <summary>
        /// Returns default(T) without throwing when the network is unreachable, ApiUrlBase is null,
        /// sending throws, or the maintenance marker appears; those failures go to
        /// InsightsHelper.Warn. Order: copy saved cookies, set headers, send and time it, check the
        /// body for markers, build the result, and save new cookies last.
        /// </summary>
        public async Task<T> GetResponse<T>(BaseRequest theRequest) where T : new()
        {
            T response = default(T);

            if(!Providers.NetworkIsReachable())
            {
                InsightsHelper.Warn(new Exception("NETWORK IS NOT AVAILABLE"));
                return response;
            }

            if (ApiUrlBase == null)
                return response;

            // Saved cookies are registered in the container against this base address.
            var serverUrl = new Uri(ApiUrlBase);

            var cookieContainer = new CookieContainer();
            System.Net.Http.HttpClientHandler nativeHandler;

            var endpoint = ApiUrlBase + theRequest.Endpoint;

            // Requests run side by side and each saves the cookies it gets: the dictionary is read and
            // written under its lock.
            CookieJar[] saved;
            lock (Cookies)
                saved = Cookies.Values.ToArray();
            // Working on a copy keeps the lock short, so other requests can save cookies while
            // this one is in flight.
            foreach (var cookie in saved)
            {
                // An empty value is still sent; only a warning is logged.
                if (String.IsNullOrEmpty(cookie.Value))
                    InsightsHelper.Warn(new Exception("SENDING COOKIE HEADER WITH EMPTY VALUE FOR KEY " + cookie.Name));

                cookieContainer.Add(serverUrl, new Cookie(cookie.Name, cookie.Value, cookie.Path, cookie.Domain));
            }

            // A handler from Providers.GetHttpMessageHandler is used when that delegate is set and
            // returns one. The fresh container replaces the handler's cookies, so only cookies
            // from Cookies are sent.
            nativeHandler = Providers.GetHttpMessageHandler?.Invoke() ?? new System.Net.Http.HttpClientHandler();
			nativeHandler.CookieContainer = cookieContainer;

            using (var httpClient = new System.Net.Http.HttpClient(nativeHandler))
            {
                if (Timeout.HasValue)
                    httpClient.Timeout = Timeout.Value;

                if (UserAgent != null)
                    httpClient.DefaultRequestHeaders.Add("User-Agent", UserAgent);

                // Sent under the name x-jabuticaba whenever Constants.HeaderKey is set.
                if (Constants.HeaderKey != null)
                    httpClient.DefaultRequestHeaders.Add("x-jabuticaba", Constants.HeaderKey);

                if (SensorDataInfo != null)
                {
                    if (theRequest.Endpoint.Contains("securelogin") || theRequest.Endpoint.Contains("register") || theRequest.Endpoint.Contains("account/update"))
                    {
                        httpClient.DefaultRequestHeaders.Add("X-acf-sensor-data", SensorDataInfo);
                    }
                }

                string responseString;

                // The client is built per call, so these extra headers affect only this request.
                if (theRequest.AdditionalRequestHeaders != null)
                {
                    foreach (var headerToken in theRequest.AdditionalRequestHeaders)
                    {
                        httpClient.DefaultRequestHeaders.Add(headerToken.Key, headerToken.Value);

                    }
                }

                System.Net.Http.HttpResponseMessage result;
                Stopwatch stopwatch;
                // POST sends the whole request as JSON inside one form field, data=<url-encoded
                // JSON>. Members marked IgnoreDataMember, such as Endpoint, are left out of that
                // JSON.
                if (theRequest.HttpMethod == HttpMethod.POST)
                {
                    string requestString = JsonHelper.Serialize(theRequest);

                    var content = new System.Net.Http.FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("data", requestString)
                    });

                    // The stopwatch covers only the send call; reading and parsing the body
                    // afterwards are not counted.
                    stopwatch = Stopwatch.StartNew();

					try
					{
						result = await httpClient.PostAsync(endpoint, content);
					}
					catch (Exception ex)
					{
                        InsightsHelper.Warn(ex);
						return response;
					}

                    stopwatch.Stop();
                }
                else if (theRequest.HttpMethod == HttpMethod.PUT)
				{
					// PUT sends the same JSON as the raw body with content type application/json
					// instead of a form field.
					var stringContent = new System.Net.Http.StringContent(JsonHelper.Serialize(theRequest), System.Text.Encoding.UTF8, "application/json");

                    stopwatch = Stopwatch.StartNew();
					try
					{
						result = await httpClient.PutAsync(endpoint, stringContent);
				    }
					catch (Exception ex)
					{
						InsightsHelper.Warn(ex);
						return response;
					}

                    stopwatch.Stop();
                }

                else
				{
                    // Every method other than POST and PUT goes out as a GET.
                    stopwatch = Stopwatch.StartNew();

					try
					{
						// A GET carries its fields as the query parameter "data", the same JSON a POST sends.
						var fields = JsonHelper.Serialize(theRequest);
						// An empty object "{}" adds no query. Otherwise the escaped JSON is joined
						// with "&" when the endpoint already has a query, else with "?". Example:
						// "items?page=2" with {"id":5} becomes
						// items?page=2&data=%7B%22id%22%3A5%7D.
						result = await httpClient.GetAsync(fields == "{}" ? endpoint : endpoint + (endpoint.Contains("?") ? "&" : "?") + "data=" + Uri.EscapeDataString(fields));
					}
					catch (Exception ex)
					{
                        InsightsHelper.Warn(ex);
                        return response;
					}

                    stopwatch.Stop();
                }

				// The body is read whatever the status code; an error status is parsed like any
				// other reply.
				responseString = await result.Content.ReadAsStringAsync();

                if (responseString != null)
                {
                    // Maintenance wins over everything else: no parsing and no cookie saving.
                    if (responseString.Contains(ServerDownOutputString))
                    {
                        if (ServerDownAction != null)
                            ServerDownAction(responseString);
                        return response;
                    }

                    if (responseString.Contains("Access Denied"))
                    {
                        // Example: a decoded body "Access Denied #abc# more" splits into three
                        // parts and "abc" is reported. Without a '#', nothing is reported. Unlike
                        // maintenance, processing carries on and the body is still parsed below.
                        var values = WebUtility.HtmlDecode(responseString).Split(new [] { '#' });
                        if (values != null && values.Count() > 1)
                        {
                            var referenceString = values[1];

                            InsightsHelper.Warn(new Exception("Access Denied For request: " + theRequest.ToString()), new StringPairs { { "Reference", referenceString } });

                            if (AccessDeniedAction != null)
                                AccessDeniedAction(referenceString);
                        }
                    }
                }

                // JSON replies are deserialized into T and logged through
                // Common.OutputResponseIfDebug unless DontLogResponse is set. HTML replies skip
                // parsing and give a new T, which holds the raw text when it derives from
                // BaseResponse.
                if (!theRequest.IsHtmlResponse)
                {
                    if (!theRequest.DontLogResponse)
                    	Common.OutputResponseIfDebug(endpoint, theRequest, responseString);

                    response = JsonHelper.Deserialize<T>(responseString);
                }
                else
                {
                    response = new T();
                    if (response is BaseResponse)
                        (response as BaseResponse).ResponseString = responseString;
                }

                // A null result from deserializing is not a BaseResponse, so no time is recorded
                // for it.
                if (response is BaseResponse)
                    (response as BaseResponse).ResponseTime = stopwatch.Elapsed;

				SaveCookiesOld(result, endpoint);
            }
            return response;
        }
		bool ShouldSave(CookieJar cookie, string endpoint)
		{
			return ShouldSaveCookie == null || ShouldSaveCookie(cookie, endpoint);
		}
		/// <summary>
		/// Keeps only the first name=value pair of each Set-Cookie value and drops attributes after
		/// the first ';'. The cookie is stored with path "/" and the host the request went to.
		/// Example: "sid=abc=1; Path=/x" is saved as SID with value "abc=1", because the split
		/// stops at the first '='.
		/// </summary>
		void SaveCookiesOld(HttpResponseMessage response, string endpoint)
		{
			foreach (var header in response.Headers)
			{
				if(header.Key != "Set-Cookie")
					continue;

				foreach(var value in header.Value)
				{
					string[][] firstCol = value.Split(';').Select(s => s.Split(new[] { '=' }, 2)).ToArray();

					var key = firstCol[0][0];
					var val = firstCol[0][1];
					// An empty value leaves any saved cookie of that name in place and only logs a
					// warning.
					if (!String.IsNullOrEmpty(val))
					{
						CookieJar cookie = new CookieJar
						{
							Name = key.ToUpper(),
							Value = val,
							Path = "/",
							Domain = response.RequestMessage.RequestUri.Host

						};
						// The filter and the write run under the same lock as the reads in
						// GetResponse.
						lock (Cookies)
							if(ShouldSave(cookie, endpoint))
								Cookies[cookie.Name] = cookie;
					
					} else {
						InsightsHelper.Warn(new Exception ("COOKIE VALUE IS EMPTY FOR KEY " + key));
					}

				}
			}
		}
        #endregion
    }

    /// <summary>
    /// The public members of a request form its JSON payload, while IgnoreDataMember members stay
    /// out of it and steer how GetResponse sends it.
    /// </summary>
    public class BaseRequest
    {
        private string _endpoint;

        private HttpMethod? _httpMethod;

        [IgnoreDataMember]
        public bool DontLogResponse = false;

        [IgnoreDataMember]
        public string Endpoint
        {
            // An endpoint set on the instance wins; otherwise the type's EndpointAttribute path
            // goes through GetFullEndpoint, which subclasses may override. Each request type needs
            // one of the two.
            get { return _endpoint ?? GetFullEndpoint(GetEndpointAttribute().Endpoint); }
            set { _endpoint = value; }
        }

		[IgnoreDataMember]
        public HttpMethod HttpMethod
        {
            // Falls back in order: the value set on the instance, the attribute's method, then
            // GET.
            get { return _httpMethod ?? (GetEndpointAttribute() ?? new EndpointAttribute(null, Core.HttpMethod.GET)).HttpMethod; }
            set { _httpMethod = value; }
        }

		[IgnoreDataMember]
		public IDictionary<string,string> AdditionalRequestHeaders;

		EndpointAttribute GetEndpointAttribute()
		{
			return GetType().FirstAttribute<EndpointAttribute>();
		}

		[IgnoreDataMember]
        public string RequestBody { get; set; }

        [IgnoreDataMember]
        public bool IsHtmlResponse { get; set; }

        protected virtual string GetFullEndpoint(string endpointUri)
        {
            return endpointUri;
        }

        public CacheableAttribute GetCacheableAttribute()
        {
            return GetType().FirstAttribute<CacheableAttribute>();
        }

        /// <summary>
        /// For subclasses to check required values; a null value throws, naming the request type
        /// and the property.
        /// </summary>
        protected void ValidatePropertyFilled(Object value, string propertyName)
        {
            if (value == null)
                throw new Exception(GetType().Name + " - Value required for property: " + propertyName);
        }


    }

    /// <summary>
    /// Put on a request class to give its endpoint path and its HTTP method, which is GET unless
    /// stated.
    /// </summary>
    public class EndpointAttribute : Attribute
    {
		public string Endpoint { get; set; }

		public HttpMethod HttpMethod { get; set; }

        public EndpointAttribute(string endpoint, HttpMethod httpMethod=HttpMethod.GET)
        {
            this.Endpoint = endpoint;
			this.HttpMethod = httpMethod;
        }
    }

    /// <summary>
    /// Caching settings, read through BaseRequest.GetCacheableAttribute. Both constructors start
    /// with a one-day lifetime that persists across sessions and is refreshed on a new session.
    /// </summary>
    public class CacheableAttribute : Attribute
    {
        private string _lifetimeString;

        public List<Type> DependencyRefreshList { get; set; }
        public TimeSpan LifeTime { get; set; }
        public bool PersistAcrossSessions { get; set; }
        public bool RefreshOnNewSession { get; set; }
        public bool RefreshOnNewUser { get; set; }

        /// <summary>
        /// 1H 4H 1D 2D 3D
        /// </summary>
        public string LifetimeString
        {
            get { return _lifetimeString; }
            set
            {
                // Fixed codes match exactly first. Other non-null input is trimmed and
                // upper-cased, all its digits are joined, and the last letter picks the unit: M is
                // 30 days, W 7 days, D days, H hours, anything else days. Example: " 12h" gives 12
                // hours, "2M" 60 days, and a code with no digits gives zero.
                if(value == "1W")
                {
                    LifeTime = TimeSpan.FromDays(7);
                }
                else if(value == "1M")
                {
                    LifeTime = TimeSpan.FromDays(30);
                }
                else if (value == "1D")
                {
                    LifeTime = TimeSpan.FromDays(1);
                }
                else if (value == "2D")
                {
                    LifeTime = TimeSpan.FromDays(2);
                }
                else if (value == "3D")
                {
                    LifeTime = TimeSpan.FromDays(3);
                }
                else if (value != null)
                {
                    value = value.Trim().ToUpper();
                    string digits = new string(value.ToCharArray().Where(char.IsDigit).ToArray());
                    int timeInt = 0;
                    Int32.TryParse(digits, out timeInt);

                    if (value.EndsWith("M"))
                    {
                        LifeTime = TimeSpan.FromDays(timeInt * 30);
                    }
                    else if (value.EndsWith("W"))
                    {
                        LifeTime = TimeSpan.FromDays(timeInt * 7);
                    }
                    else if (value.EndsWith("D"))
                    {
                        LifeTime = TimeSpan.FromDays(timeInt);
                    }
                    else if (value.EndsWith("H"))
                    {
                        LifeTime = TimeSpan.FromHours(timeInt);
                    }
                    else
                    {
                        LifeTime = TimeSpan.FromDays(timeInt);
                    }
                }

                // A null value leaves LifeTime unchanged; input from the general branch is stored
                // in its trimmed, upper-cased form.
                _lifetimeString = value;
            }
        }

        public Func<Object, bool> CustomInvalidationFunction { get; set; }

        public CacheableAttribute()
        {
            LifetimeString = "1D";
            PersistAcrossSessions = true;
            RefreshOnNewSession = true;
        }

        /// <summary>
        /// Same defaults, plus the given types kept in DependencyRefreshList; [Cacheable] with no
        /// arguments binds to the parameterless constructor.
        /// </summary>
        public CacheableAttribute(params Type[] dependencyRefreshList)
        {
            LifetimeString = "1D";
            PersistAcrossSessions = true;
            RefreshOnNewSession = true;
            DependencyRefreshList = dependencyRefreshList.ToList();
        }
    }

    /// <summary>
    /// GetResponse fills ResponseTime on every reply of this type, and ResponseString only on HTML
    /// replies.
    /// </summary>
    public class BaseResponse 
    {
        public string ResponseString { get; set; }
        public TimeSpan ResponseTime { get; set; }

    }
}
