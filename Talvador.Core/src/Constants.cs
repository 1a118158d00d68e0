/*
 * Shared string keys and labels. Most are compile-time constants, but HeaderKey,
 * UPDATE_PRODUCT_COUNT and LIMITED_QUANTITY are mutable statics that any code can reassign.
 */
namespace Talvador.Core
{
    public static class Constants
    {
        /// <summary>
        /// HeaderKey has no initializer, so it stays null until some caller sets it.
        /// </summary>
        public static string HeaderKey { get; set; }
        public const string FDX_PASSWORD_KEYCHAIN_KEY = "fdxkeychain";
        public const string SHOULD_USE_KEYCHAIN_KEY = "ShouldUseKeychainKey";
        public const string FD_USERID = "username";
        public const string FD_USERFULLNAME = "fd_userFullName";

        public static string UPDATE_PRODUCT_COUNT = "UPDATE_PRODUCT_COUNT";

        public const string TransitionedFromSplashScreen = "TransitionedFromSplashScreen";

        public const string SessionRefresh = "SessionRefresh";

        public const string WillEnterForegroundSessionExpired = "WillEnterForeground-SessionExpired";

        public static string LIMITED_QUANTITY = "LIMITED QUANTITY";
    }
}
