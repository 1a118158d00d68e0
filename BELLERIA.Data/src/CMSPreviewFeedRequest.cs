/*
 * Request for the home/getPage route with five optional string settings, all null unless passed to
 * the constructor. GetFullEndpoint requires PageType to be filled before the route is used.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/home/getPage/", HttpMethod.POST)]
    public class CMSPreviewFeedRequest : FdRequest
    {
        public string PageType { get; set; }
        public string RequestedDate { get; set; }
        public string PlantId { get; set; }
        public string Preview { get; set; }
        public string FeedId { get; set; }


        /// <summary>
        /// Checks PageType through ValidatePropertyFilled, then returns the route exactly as passed
        /// in, without calling the base implementation.
        /// </summary>
        protected override string GetFullEndpoint(string endpointUri)
        {
            ValidatePropertyFilled(PageType, "PageType");

            return endpointUri;
        }

        public CMSPreviewFeedRequest(string pageType=null, string requestedDate=null, string plantId=null, string preview=null, string feedId=null)
        {
            PageType = pageType;
            RequestedDate = requestedDate;
            PlantId = plantId;
            Preview = preview;
            FeedId = feedId;
        }
    }
}
