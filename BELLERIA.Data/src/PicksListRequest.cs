using Talvador.Core;

namespace BELLERIA.Data
{
    /// <summary>
    /// Fetches one starter list's products by id.
    /// </summary>
    [Endpoint("/{username}/starterlist/id/{listid}/quickshop/", Talvador.Core.HttpMethod.GET)]
    public class PicksListRequest : FdRequest
    {
        public string ListId;

        protected override string GetFullEndpoint(string endpointUri)
        {
            // The base endpoint is built first, and then {listid} is filled in.
            return base.GetFullEndpoint(endpointUri).Replace("{listid}", ListId);
        }
    }
}
