/*
 * Declares a generic old-versus-new predicate delegate and a static class of settable service
 * fields; every field starts null, so it must be assigned before use.
 */
using System;
using System.Net.Http;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Talvador.Core
{
	public delegate bool ShouldUpdateDelegate<T> (T oldObj, T newObj);

    public static class Providers
    {

        public static IKeychain Keychain;
        public static IFileHelper FileHelper;
        public static IAlertHelper AlertHelper;
        public static IAppHelper AppHelper;
        /// <summary>
        /// Held as a factory, so each use invokes it to get a handler.
        /// </summary>
        public static Func<HttpClientHandler> GetHttpMessageHandler;
        public static IProgressHelper ProgressHelper;
        public static IVersionProvider VersionProvider;
        public static Func<bool> NetworkIsReachable;
        /// <summary>
        /// Returns a Task to await, unlike the synchronous bool check above.
        /// </summary>
        public static Func<Task> NetworkReachabilityWaiter;
        public static Func<string, TimeZoneInfo> FindSystemTimeZoneById;
        public static Func<ReadOnlyCollection<TimeZoneInfo>> GetSystemTimeZones;
    }
}
