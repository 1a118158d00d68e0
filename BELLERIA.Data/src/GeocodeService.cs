/*
 * Looks up and verifies postal addresses through outside web services, and declares the request
 * and response types for several store API calls. GeocodeService builds an ApiClient per call,
 * points it at a service base URL and sends a request object whose GetFullEndpoint fills the route
 * template from its fields. Each GeocodeService method catches its own exceptions and returns a
 * fallback value: null, an empty list, a NoAddress or an empty response. FreeformAddress chains
 * two calls, normalising the text through the street-address service and then asking FdApiClient
 * whether the normalised address is express eligible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Talvador.Core;

namespace BELLERIA.Data
{
    /// <summary>
    /// Every method creates a fresh ApiClient, so no client state is shared between calls.
    /// </summary>
    public static class GeocodeService
    {
        /// <summary>
        /// The ZIP code is sent as the whole endpoint path after the base URL. Any failure,
        /// including a bad code, returns null without logging, so callers must null-check.
        /// </summary>
        public static async Task<CountryCityState> GetAddressByZip(string zipCode)
        {
            ApiClient apiClient = new ApiClient();
            apiClient.ApiUrlBase = "https://ziptasticapi.com/";
            try
            {
                CountryCityState response = await apiClient.GetResponse<CountryCityState>(new BaseRequest { Endpoint = zipCode });
                return response;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Any exception is logged and turns into an empty list. If the service answers without a
        /// suggestions field, the returned list is null instead.
        /// </summary>
        public static async Task<List<SuggestAddress>> AutocompleteAddresses(string prefix)
        {
            try
            {
                ApiClient apiClient = new ApiClient();
                apiClient.ApiUrlBase = SmartySuggestRequest.SmartySuggestBaseUrl;
                SmartySuggestResponse response = await apiClient.GetResponse<SmartySuggestResponse>(new SmartySuggestRequest(prefix));
                return response.Suggestions;
            }
            catch (Exception ex)
            {
                Log.ExceptionNoStack(ex);
                return new List<SuggestAddress>();
            }
        }

        /// <summary>
        /// The whole input goes in Street1 with no city, state or ZIP, so the request carries only
        /// the street parameter and the service must parse everything from it. Only the first
        /// candidate is used.
        /// </summary>
        public static async Task<Address> FreeformAddress(string freeformAddress)
        {
            try
            {
                if (freeformAddress == null)
                {
                    return new NoAddress();
                }

                ApiClient apiClient = new ApiClient { ApiUrlBase = SmartyAddressRequest.SmartyStreetsBaseUrl };

                SmartyAddressResponse result = await apiClient.GetResponse<SmartyAddressResponse>(new SmartyAddressRequest(new SuggestAddress { Street1 = freeformAddress }));

                // An empty candidate list means the text matched no address, which is reported the
                // same way as null input.
                if (!result.Any())
                {
                    return new NoAddress();
                }
                // Street1 is upper-cased from FormatLine1, so components 12, N, Main, St become
                // "12 N MAIN ST".
                Address addr = new Address
                {
                    Street1 = result[0].FormatLine1.ToUpper(),
                    Apartment = result[0].FormatApartment,
                    City = result[0].components.city_name,
                    State = result[0].components.state_abbreviation,
                    PostalCode = result[0].components.zipcode
                };
                // The eligibility call is inside the same try, so if it throws, the verified
                // address is discarded and NoAddress is returned.
                var responseExpress = await FdApiClient.Instance.GetResponse<ExpressEnabledResponse>(new ExpressEnabledRequest { Zipcode = addr.PostalCode, Address1 = addr.Street1, Apartment = addr.Apartment, City = addr.City, State = addr.State });
                addr.ExpressEligible = responseExpress.ExpressEnabled;
                return addr;
            }
            catch (Exception ex)
            {
                Log.ExceptionNoStack(ex);
                return new NoAddress();
            }
        }

        /// <summary>
        /// On a match the passed address is overwritten in place with the first candidate's
        /// normalised fields. The returned response carries only the error string, which is set
        /// when nothing matched or a call failed.
        /// </summary>
        public static async Task<FdResponse> UpdateZipcode(Address address)
        {
            var response = new FdResponse();

            try
            {
                // VerifyAddress catches its own errors and returns an empty list, so a failed call
                // usually lands in the no-match branch rather than the catch below.
                SmartyAddressResponse result = await VerifyAddress(address);

                if (!result.Any())
                {
                    response.ErrorString = "Be sure to list your full address including city,state and zip code.";
                }
                else
                {
                    address.Street1 = result[0].FormatLine1.ToUpper();
                    address.Apartment = result[0].FormatApartment;
                    address.City = result[0].components.city_name;
                    address.State = result[0].components.state_abbreviation;
                    address.PostalCode = result[0].components.zipcode;
                }
            }
            catch (Exception ex)
            {
                Log.ExceptionNoStack(ex);
                response.ErrorString = "Be sure to list your full address including city,state and zip code.";
            }

            // The invalid-address event records the address text, which is already overwritten
            // only when a match was found.
            if (response.HasErrors)
            {
                AnalyticsService.TrackEvent("Invalid Address Entered", null, new StringPairs { { "Address", address.ToAddressString() } });
            }
            return response;
        }

        /// <summary>
        /// An empty SmartyAddressResponse stands for both "no match" and "call failed", so callers
        /// cannot tell the two apart.
        /// </summary>
        public static async Task<SmartyAddressResponse> VerifyAddress(Address address)
        {
            try
            {
                ApiClient apiClient = new ApiClient { ApiUrlBase = SmartyAddressRequest.SmartyStreetsBaseUrl };
                SmartyAddressResponse result = await apiClient.GetResponse<SmartyAddressResponse>(new SmartyAddressRequest(address));
                return result;
            }
            catch (Exception ex)
            {
                Log.ExceptionNoStack(ex);
                return new SmartyAddressResponse();
            }
        }

    }

    public class CountryCityState : BaseResponse
    {
        public string Country;
        public string City;
        public string State;
    }

    /// <summary>
    /// Street_line hides the base member and reads and writes Street1, so a suggestion's street
    /// line ends up in the field the address request sends.
    /// </summary>
    public class SuggestAddress : Address
    {
        public new string Street_line { get { return Street1; } set { Street1 = value; } }
        public string Text;
    }


    /// <summary>
    /// Every query parameter is a placeholder. GetFullEndpoint drops the optional ones whose value
    /// is empty before filling the rest.
    /// </summary>
    [Endpoint("street-address?auth-id={auth-id}&street={street}&city={city}&state={state}&zipcode={zipcode}&secondary={secondary}", Talvador.Core.HttpMethod.Get)]
    public class SmartyAddressRequest : BaseRequest
    {
        public const string SmartyStreetsBaseUrl = "https://api.smartystreets.com/";
        public const string SmartyStreetsAuthId = "YOUR_SMARTYSTREETS_AUTH_ID";
        public const string SmartyStreetsReferringHost = "http://shop.example";

        /// <summary>
        /// Held only to build the query string in GetFullEndpoint.
        /// </summary>
        private readonly Address _address;
        /// <summary>
        /// Each request carries a Referer header set to the referring host constant.
        /// </summary>
        public SmartyAddressRequest(Address address)
        {
            _address = address;
            AdditionalRequestHeaders = new Dictionary<string, string> { { "Referer", SmartyStreetsReferringHost } };
        }

        /// <summary>
        /// Removal must run before substitution. Otherwise an empty city would still be sent as
        /// "&amp;city=" rather than left out. For example, with Street1 "12 Main St", State "NY"
        /// and the other fields empty, the result is
        /// street-address?auth-id=…&amp;street=12+Main+St&amp;state=NY.
        /// </summary>
        protected override string GetFullEndpoint(string endpointUri)
        {
            if (string.IsNullOrEmpty(_address.City)) endpointUri = endpointUri.Replace("&city={city}", ""); 
            if (string.IsNullOrEmpty(_address.State)) endpointUri = endpointUri.Replace("&state={state}", "");
            if (string.IsNullOrEmpty(_address.PostalCode)) endpointUri = endpointUri.Replace("&zipcode={zipcode}", "");
            if (string.IsNullOrEmpty(_address.Apartment)) endpointUri = endpointUri.Replace("&secondary={secondary}", ""); 
            
            // Street is never removed and is always encoded. The ?? "" fallbacks only matter for
            // placeholders that survived the removal step.
            endpointUri = endpointUri.Replace("{auth-id}", SmartyStreetsAuthId)
                            .Replace("{street}", System.Net.WebUtility.UrlEncode(_address.Street1))
                            .Replace("{secondary}", System.Net.WebUtility.UrlEncode(_address.Apartment ?? ""))
                            .Replace("{city}", System.Net.WebUtility.UrlEncode(_address.City ?? ""))
                            .Replace("{state}", System.Net.WebUtility.UrlEncode(_address.State ?? ""))
                            .Replace("{zipcode}", System.Net.WebUtility.UrlEncode(_address.PostalCode ?? ""));
            return endpointUri;
        }
    }

    /// <summary>
    /// The service answers with a JSON array of candidate matches, so the response is a list whose
    /// first element is treated as the best match.
    /// </summary>
    public class SmartyAddressResponse : List<SmartyAddressResponse.Result> 
    {
        public class Result
        {
            public ResultComponents components;
            public ResultMetadata metadata;
            public ResultAnalysis analysis;

            /// <summary>
            /// The predirection and its trailing space are left out when empty: 12, "", Main, St
            /// gives "12 Main St", while 12, N, Main, St gives "12 N Main St".
            /// </summary>
            public string FormatLine1
            {
                get
                {
                    return components.primary_number + " " + 
                        (string.IsNullOrEmpty(components.street_predirection) ? "" : components.street_predirection + " ") + 
                        components.street_name + " " +
                        components.street_suffix;
                }
            }

            public string FormatApartment { get { return components.secondary_number; } }

            /// <summary>
            /// True only when record_type is "H" and the match code is "S" or "D". With any other
            /// record type it stays false, even when a secondary number was flagged.
            /// </summary>
            public bool IsApartmentRequired  { get { return metadata.record_type == "H" && (IsApartmentIncorrect || IsApartmentMissing); } }
            public bool IsApartmentIncorrect { get { return analysis.dpv_match_code == "S"; } }
            public bool IsApartmentMissing   { get { return analysis.dpv_match_code == "D"; } }

            public string ZipCode { get { return components.zipcode; } }

            public class ResultComponents
            {
                public string primary_number;
                public string street_predirection;
                public string street_name;
                public string street_suffix;
                public string secondary_number;
                public string secondary_designator;
                public string city_name;
                public string state_abbreviation;
                public string zipcode;
            }
            public class ResultMetadata
            {
                public string record_type;
                public string rdi;
            }
            public class ResultAnalysis
            {
                public string dpv_match_code;
            }

        }
    }


    /// <summary>
    /// The suggestion query is fixed to NY and NJ results with geolocation on, ranking New York, NY
    /// and Brooklyn, NY first. Only the prefix varies per request.
    /// </summary>
    [Endpoint("suggest?auth-id={auth-id}&prefix={prefix}&geolocate=true&state_filter=NY,NJ&prefer=New+York,NY;Brooklyn,NY", Talvador.Core.HttpMethod.Get)]
    public class SmartySuggestRequest : BaseRequest
    {
        public const string SmartySuggestBaseUrl = "https://autocomplete-api.smartystreets.com/";

        private readonly string _prefix;
        public SmartySuggestRequest(string prefix)
        {
            _prefix = prefix;
            // The Referer here is a literal equal to
            // SmartyAddressRequest.SmartyStreetsReferringHost, so a change to one must be copied
            // to the other.
            AdditionalRequestHeaders = new Dictionary<string, string> { { "Referer", "http://shop.example" } };
        }

        /// <summary>
        /// The auth id is shared with the street-address request, and only the prefix comes from
        /// the caller.
        /// </summary>
        protected override string GetFullEndpoint(string endpointUri)
        {
            return endpointUri.Replace("{auth-id}", SmartyAddressRequest.SmartyStreetsAuthId)
                            .Replace("{prefix}", System.Net.WebUtility.UrlEncode(_prefix));
        }
    }

    public class SmartySuggestResponse
    {
        public List<SuggestAddress> Suggestions;
    }



    /// <summary>
    /// The route keeps a {username} placeholder, which this class does not fill itself.
    /// </summary>
    [Endpoint("/{username}/session/check/", Talvador.Core.HttpMethod.Post)]
    public class SessionCheckRequest : FdRequest
    {
        public string Source { get; set; }
        
        /// <summary>
        /// Source is stamped with the transaction source at construction, so every session check
        /// reports the same origin.
        /// </summary>
        public SessionCheckRequest()
        {
            Source = FdApiClientUrl.TransactionSource;
        }
    }

    /// <summary>
    /// The three flags and Configuration are read from the session check reply.
    /// </summary>
    public class SessionCheckResponse : FdResponse
    {
        public bool LoggedIn { get; set; }        
        public bool SessionIsNew { get; set; }
        public bool SessionExpired { get; set; }
        public SessionConfiguration Configuration;
    }



    [Endpoint("/emailcaptureex/", Talvador.Core.HttpMethod.Post)]
    public class EmailCaptureExRequest : FdRequest
    {
        /// <summary>
        /// The service type is fixed at "FDX", and only the email and ZIP vary.
        /// </summary>
        public string ServiceType { get { return "FDX"; } }
        public string ZipCode { get; set; }
        public string Email { get; set; }
        public EmailCaptureExRequest(string email, string zip)
        {
            Email = email;
            ZipCode = zip;
        }
    }
    public class EmailCaptureExResponse : FdResponse { }


    /// <summary>
    /// These are the error codes and message text that replies are compared against.
    /// AuthenticationErrorMessage is a fragment of message text rather than a code.
    /// </summary>
    public static class ApiErrors
    {
        public static readonly string QuantityLimit = "ERR_QUANTITY_LIMIT";
        public static readonly string SessionExpired = "ERR_SESSION_EXPIRED";
        public static readonly string SessionInvalid = "SESSION_INVALID_EXCEPTION";
        public static readonly string HealthWarning = "ERR_HEALTH_WARNING";
        public static readonly string OrderMinimum = "ERR_ORDER_MINIMUM";
        public static readonly string AlcoholDeliveryAreaRestriction = "ERR_ALCOHOL_DELIVERY_AREA_RESTRICTION";
        public static readonly string CreditCardFailedUponCheckout = "ERR_CREDIT_CARD_PROBLEM";
        public static readonly string InvalidReservation = "invalid_reservation";
        public static readonly string DeliveryAddressInvalid = "ERR_DELIVERY_ADDRESS_INVALID";
        public static readonly string DarkstoreInventoryReconciliation = "ERR_DARKSTORE_RECONCILIATION";
        public static readonly string ATPError = "ATP ERROR";
        public static readonly string MergeSocialAccounts = "ERR_MERGE_PAGE_REDIRECT";
        public static readonly string SocialAccountUnrecognized = "ERR_SOCIAL_USER_UNRECOGNIZED";
        public static readonly string ForgotPasswordInvalidEmail = "ERR_FORGOTPASSWORD_INVALID_EMAIL";
        public static readonly string SystemError = "ERR_SYSTEM";
        public static readonly string AuthenticationError = "ERR_AUTHENTICATION";
        public static readonly string DeliveryPassNotFound = "ERR_NO_DP_FOUND";
        public static readonly string AuthenticationErrorMessage = "do not match";
        
    }



    /// <summary>
    /// Carries the address fields for an anonymous session, plus a caller-chosen service type.
    /// </summary>
    [Endpoint("/{username}/session/addanonymousaddress/", Talvador.Core.HttpMethod.Post)]
    public class AddAnonymousAddressRequest : FdRequest
    {
        public string ZipCode { get; set; }
        public string ServiceType { get; set; }
        public string Address1 { get; set; }
        public string Apartment { get; set; }
        public string City { get; set; }
        public string State { get; set; }
    }

    /// <summary>
    /// Sends the same fields as the anonymous-address request to a different route.
    /// </summary>
    [Endpoint(ApiRoutes.AddressCheckRequest, Talvador.Core.HttpMethod.Post)]
    public class AddressCheckRequest : AddAnonymousAddressRequest
    {
    }

    public class AddAnonymousAddressResponse : FdResponse
    {
        public CartDetail CartDetail { get; set; }

        /// <summary>
        /// Copies the shared response fields and the cart detail one by one, so a field added to
        /// either response type has to be added here to be carried over.
        /// </summary>
        public AddressSetResponse ToAddressSetResponse()
        {
            return new AddressSetResponse()
                       {
                           CartDetail = this.CartDetail,
                           Debug = this.Debug,
                           Errors = this.Errors,
                           ErrorString = this.ErrorString,
                           Notice = this.Notice,
                           ResponseString = this.ResponseString,
                           ResponseTime = this.ResponseTime,
                           Result = this.Result,
                           Status = this.Status,
                           Warnings = this.Warnings
                       };
        }
    }



    [Endpoint("/help/alcoholrestrictions", Talvador.Core.HttpMethod.Get)]
    public class AlcoholRestrictionsInfoRequest : FdRequest { }

    [DataContract]
    public class AlcoholRestrictionsInfoResponse : FdResponse
    {
        /// <summary>
        /// The serialized key contains a space, so the DataMember name maps that key onto
        /// DisclaimerText.
        /// </summary>
        [DataMember(Name="Alcohol Restrictions")]
        public HelpTopicText DisclaimerText { get; set; }
    }
}
