/*
 * Status request for the EwalletStatus route that adds no fields to MasterPassBaseRequest.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/EwalletStatus/", HttpMethod.POST)]
    public class MasterPassStatusRequest : MasterPassBaseRequest
    {
    }
}
