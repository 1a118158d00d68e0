/*
 * Carries no fields beyond the base response.
 */
namespace BELLERIA.Data
{
    public class SetEmailPreferencesResponse : FdResponse
	{
	}
}
