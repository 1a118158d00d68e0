/*
 * Distinguishes signing in (value 0) from creating an account (value 1).
 */
namespace SharedForms.Views.Account
{
    public enum SignInModeEnum
    {
        SignIn, CreateAccount
    }
}
