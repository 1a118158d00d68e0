/*
 * GET request for the getmobilegogreenpreferences route under a {username} path, with no fields.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/account/getmobilegogreenpreferences/", HttpMethod.GET)]
    public class GetMobileGoGreenPreferencesRequest : FdRequest
    {
    }
}
