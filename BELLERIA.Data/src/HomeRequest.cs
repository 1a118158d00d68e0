/*
 * Home feed request whose page type, date and plant id are all optional at construction, though
 * building the endpoint requires a page type.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
	[Endpoint("/home/module/feed/home/")]
	public class HomeRequest : FdRequest
	{
		public string PageType { get; set; }
        public string RequestedDate { get; set; }
        public string PlantId { get; set; }

        public HomeRequest(string pageType = null, string requestedDate = null, string plantId = null)
		{
			PageType = pageType;
            RequestedDate = requestedDate;
            PlantId = plantId;
		}

        /// <summary>
        /// Calls ValidatePropertyFilled on PageType, then returns the endpoint unchanged; the date
        /// and plant id are not added to the path here.
        /// </summary>
        protected override string GetFullEndpoint(string endpointUri)
        {
            ValidatePropertyFilled(PageType, "PageType");
            return endpointUri;
        }
    }
}
