/*
 * Sends tracking beacons as HTTP GET requests and keeps per-page state for featured products. The
 * page, content and impression methods each ignore a null or empty URL, prepend "https:" and start
 * PostBeacon without waiting for it. The page method also replaces both dictionaries with empty
 * ones, so they stay null until the first page beacon.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BELLERIA.Data
{
    public class HookLogicHelper
    {
        public static HookLogicHelper instance = new HookLogicHelper();
        
        public Dictionary<String, String> ImpressionBeaconsSent;
        public Dictionary<String, Product> featuredProductSet;
        
        /// <summary>
        /// Builds a new list on every read, so changes made by a caller do not carry over; the
        /// values start at 4 and step by 5 up to 24.
        /// </summary>
        public List<int> featuredIndices
        {
            get
            {
                List<int> indices = new List<int>();

                indices.Add(4);
                indices.Add(9);
                indices.Add(14);
                indices.Add(19);
                indices.Add(24);

                return indices;
            }
        }

        public string AdID;
        public Boolean LatEnabled;

        public void PostPageBeacon(string beaconURL)
        {
            if(String.IsNullOrEmpty(beaconURL)) return;

            ImpressionBeaconsSent = new Dictionary<string, string>();
            featuredProductSet = new Dictionary<string, Product>();
            // A value starting with two slashes becomes an https URL.
            PostBeacon("https:" + beaconURL);
        }

        public void PostContentBeacon(string beaconURL)
        {
            if(String.IsNullOrEmpty(beaconURL)) return;
            PostBeacon("https:" + beaconURL);
        }

        public void PostImpressionBeacon(string beaconURL)
        {
            if(String.IsNullOrEmpty(beaconURL)) return;
            //getting rid of the http://doubleclick... so it defaults to https:// for apple review
            if (beaconURL.StartsWith("http:", StringComparison.OrdinalIgnoreCase))
            {
                beaconURL = beaconURL.Substring(5);
            }
            PostBeacon("https:" + beaconURL);
        }

        /// <summary>
        /// The response is dropped. Exceptions are logged and not rethrown, since no caller awaits
        /// the task.
        /// </summary>
        private async Task PostBeacon(string beaconURL)
        {
            try
            {
                var httpClient = new System.Net.Http.HttpClient();
                var getResponse = await httpClient.GetAsync(beaconURL, System.Net.Http.HttpCompletionOption.ResponseContentRead);

            }
            catch (Exception e)
            {
              
                Talvador.Core.Log.Exception(e);
            }
        }

    }

    public class AdProductInfo
    {
        public String ID { get; set; }
        public String ImpBeacon { get; set; }
        public String ContentBeacon { get; set; }
    }
}
