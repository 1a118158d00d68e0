/*
 * Chooses the API base URL that clients use and lists the selectable servers. RegisterUrl reads a
 * saved choice from the caches folder and sets it on the client before FdApiClient is initialized.
 * It also records the choice for IsPointingToProduction.
 */
using Talvador.Core;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BELLERIA.Data
{
    public static class FdApiClientUrl
    {
        /// <summary>
        /// Set only by RegisterUrl.
        /// </summary>
        private static string _currentApiUrlBase;
        private static Dictionary<string, string> _apiUrlList = null;

        /// <summary>
        /// DatabaseService builds its download URLs from this field; while it is null, no catalog
        /// is fetched.
        /// </summary>
        public static string MiddleTierUrl;
        public static string SetupImageDevDomain() { return Dev_1_Domain; }
        public static string DP_TERMS_URL = "https://www.grocer.example/media/editorial/picks/deliverypass/dp_terms_only.html";
        public static string ImageBaseUri = "https://www.grocer.example/media";
        public const string ProductionDomain = "www.grocer.example";
        public const string Dev_1_Domain = "dev1.lab.example";
        public const string Dev1 = "http://api.dev01.lab.example/mobileapi/v/1";
        public const string Dev1External = "https://mobtest1.grocer.example/mobileapi/v/1";
        public const string Dev2 = "http://api.dev02.lab.example/mobileapi/v/1";
        public const string Dev2External = "https://mobtest2.grocer.example/mobileapi/v/1";
        public const string Dev3 = "http://api.dev03.lab.example/mobileapi/v/1";
        public const string Dev4 = "http://api.dev04.lab.example/mobileapi/v/1";
        public const string Dev5 = "http://api.dev05.lab.example/mobileapi/v/1";
        public const string Dev6 = "http://api.dev06.lab.example/mobileapi/v/1";
        public const string Dev7 = "http://api.dev07.lab.example/mobileapi/v/1";
        public const string Dev8 = "http://api.dev08.lab.example/mobileapi/v/1";
        public const string Dev9 = "http://api.dev09.lab.example/mobileapi/v/1";
        public const string Dev10 = "http://api.dev10.lab.example/mobileapi/v/1";
        public const string DormantEcomFD_cluster1 = "http://api.stage1.lab.example/mobileapi/v/1";
        public const string DormantEcomFD_cluster2 = "http://api.stage2.lab.example/mobileapi/v/1";
        public const string DormantEcomFK = "http://api01.web.stage3.lab.example:8080/mobileapi/v/1";
        public const string EvdeRio_Production = "https://mobileapi.grocer.example/mobileapi/v/1";
        public const string CaltaRo_Production = "https://mobileapi2.grocer.example/mobileapi/v/1";
        public const string Dormant = "http://mob01.web.stage4.lab.example:7001/mobileapi/v/1";
        public const string SuperProd = "https://api.grocer.example/mobileapi/v/1";
        public const string CMSPreview = "http://preview.grocer.example/mobileapi/v/1";
        public const string ApiClientUrlFilename = "ApiClientUrl.txt";

        public static string TransactionSource { get; set; }

        /// <summary>
        /// True only for the EvdeRio_Production base; the other production hosts return false.
        /// </summary>
        public static bool IsPointingToProduction { get { return _currentApiUrlBase == EvdeRio_Production; } }
        /// <summary>
        /// The saved URL must be a well-formed absolute URI; otherwise the production base is used.
        /// The base is assigned before Initialize runs.
        /// </summary>
        public static async Task RegisterUrl(ApiClient client)
        {
            client.UserAgent = AnalyticsService.GetUserAgent();
            ApiClient.SharedUserAgent = AnalyticsService.GetUserAgent();           
            // The server picker (ApiSelectionFragment) saves its choice in the caches folder; with
            // no saved URL every client is pointed at EvdeRio_Production.
            var savedUrl = FileHelper.ReadFile(System.IO.Path.Combine(FileHelper.GetCachesDirectory(), ApiClientUrlFilename))?.Trim();
            client.ApiUrlBase = _currentApiUrlBase = System.Uri.IsWellFormedUriString(savedUrl, System.UriKind.Absolute) ? savedUrl : EvdeRio_Production;
            FdApiClient.Instance.Initialize();
        }
        /// <summary>
        /// Built once on first use and shared afterwards, so changes made by callers persist. The
        /// list holds 16 entries and leaves out DormantEcomFK, CaltaRo_Production, Dormant and
        /// SuperProd.
        /// </summary>
        public static Dictionary<string, string> GetApiClientUrls()
        {
            if (_apiUrlList == null)
            {
                _apiUrlList = new Dictionary<string, string>();
                _apiUrlList["Dev1"] = Dev1;
                _apiUrlList["Dev1External"] = Dev1External;
                _apiUrlList["Dev2"] = Dev2;
                _apiUrlList["Dev2External"] = Dev2External;
                _apiUrlList["Dev3"] = Dev3;
                _apiUrlList["Dev4"] = Dev4;
                _apiUrlList["Dev5"] = Dev5;
                _apiUrlList["Dev6"] = Dev6;
                _apiUrlList["Dev7"] = Dev7;
                _apiUrlList["Dev8"] = Dev8;
                _apiUrlList["Dev9"] = Dev9;
                _apiUrlList["Dev10"] = Dev10;
                _apiUrlList["DormantEcomFD_cluster1"] = DormantEcomFD_cluster1;
                _apiUrlList["DormantEcomFD_cluster2"] = DormantEcomFD_cluster2;
                _apiUrlList["EvdeRio_Production"] = EvdeRio_Production;
                _apiUrlList["CMSPreview"] = CMSPreview;
            }
            return _apiUrlList;
        }
    }
}
