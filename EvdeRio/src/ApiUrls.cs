/*
 * Pairs an environment's display name with its server URL for the selection list.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;


namespace EvdeRio
{
    public class ApiUrls
    {
        public string EnvironmentName { get; set; }
        public string Url { get; set; }
    }
}
