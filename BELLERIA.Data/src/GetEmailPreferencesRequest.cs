/*
 * Fetches the account's email subscription setting.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint ("/{username}/account/getemailpreferences/", HttpMethod.GET)]
    public class GetEmailPreferencesRequest : FdRequest
    {
    }
}
