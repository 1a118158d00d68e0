/*
 * Starts Google or Facebook login; both return void, giving callers no direct result.
 */
namespace SharedForms.Interfaces
{
    public interface ISocialLogin
    {
        void HandleGoogleLogin();
        void HandleFacebookLogin();
    }
}
