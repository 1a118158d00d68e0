/*
 * Empty response type for the set-mobile-preferences request; it adds nothing to FdResponse.
 */
namespace BELLERIA.Data
{
    public class SetMobilePreferencesResponse : FdResponse
    {
    }
}
