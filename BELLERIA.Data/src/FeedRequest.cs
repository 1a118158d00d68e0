/*
 * POST request for one feed page, identified by page type with an optional date and plant.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/home/getPage/", HttpMethod.POST)]
    public class FeedRequest : FdRequest
    {
        public string PageType { get; set; }
        public string RequestedDate { get; set; }
        public string PlantId { get; set; }

        protected override string GetFullEndpoint(string endpointUri)
        {
            // PageType is checked before the endpoint is built. The URI itself has no placeholders
            // and is returned as given.
            ValidatePropertyFilled(PageType, "PageType");
            return endpointUri;
        }

        public FeedRequest(string pageType = null, string requestedDate = null, string plantId = null)
        {
            PageType = pageType;
            RequestedDate = requestedDate;
            PlantId = plantId;
        }
    }
}
