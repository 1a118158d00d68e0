/*
 * GET request for the pickslistiphone getall route, with no fields.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/pickslistiphone/getall/", HttpMethod.GET)]
    public class PicksListGetAllResidentialRequest : FdRequest
    {
        public PicksListGetAllResidentialRequest() { }
    }
}
