/*
 * Loads the home feed and the CMS preview feed from the API, fills each section with linked
 * product detail and pick-list products, and drops sections that throw or, in the regular feed,
 * have nothing available. For the "Feed" page it then inserts order-status sections right after
 * the first section, based on the greeting order and the order history, and flags the final
 * section as the last cell. One shared instance holds the cached home responses and the last order
 * history. The sectionNumber counter numbers analytics positions during one GetFeed pass, and
 * every caller of the instance shares that counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using System.Net.Http;
using Talvador.Core;

namespace BELLERIA.Data
{
	public class FeedService : FdService
	{
		/// <summary>
		/// This is a static singleton, so the cached fields below are shared by every caller for
		/// the life of the process.
		/// </summary>
		public static FeedService Instance = new FeedService();

		/// <summary>
		/// Holds the order history fetched during the last GetFeed run whose "Feed" page had a
		/// Greeting section, and keeps its old value otherwise.
		/// </summary>
		public OrderHistoryResponse FeedGreetingOrder;
		public HomeResponse HomeFeedResponseCached = null;
		public HomeResponse HomeTodaysPickResponseCached = null;
		/// <summary>
		/// Acts as a running analytics position counter that is reset to 0 at the start of each
		/// GetFeed pass and incremented in SetUpAnalytics.
		/// </summary>
		int sectionNumber{ get; set; }

		public async Task<FeedPage> GetFeed(string pageType)
		{
			// Waits until the initial catalog task completes before any section work runs.
			await DatabaseService.HasInitialCatalog.Task;

			FeedResponse response = await FdApiClient.Instance.GetResponse<FeedResponse>(new FeedRequest
				{
					PageType = pageType,
					RequestedDate = DateTime.UtcNow.ToString("o"),
				});

			if (response.HasErrors) {
				return null;
			}

			if(response.Page == null || response.Page.Sections == null)
            {
				return null;
            }

			sectionNumber = 0;

			// Iterates over a copy so that sections can be removed from the live list inside the
			// loop without breaking the enumeration.
			foreach (var section in response.Page.Sections.ToArray()) {
				try
				{
					if (section.DisplayType == SectionType.FeaturedProduct) {
						var prod = section.GetLinkedProduct();
						if (prod == null) {
							response.Page.Sections.Remove (section);
						} else {
							await prod.GetDetail();
						}
					}
					section.CMSource = pageType;

					var products = await section.GetPickListProducts();

                    // Pick-list and trending sections are removed when they have no products, no
                    // product marked Available, or no image banner, though the section still goes
                    // through Map below.
                    if (RemoveSectionIfNoProductsAvailable.Any(d => d == section.DisplayType))
                    {
                        if (products == null || products.Count == 0 || !products.Any(p => p.Available) || section.ImageBanner == null)
                        {
                            response.Page.Sections.Remove(section);
                        }
                    }

					section.Map();

					if (section != null && section.ProductList != null && section.ProductList.Any()) {
						SetUpAnalytics (section);
					}
				} catch(Exception ex){
					// A failure in one section is logged and drops only that section, so the rest
					// of the page still loads.
					Log.Warn(ex, "Error Loading "+pageType + " Section");

                    response.Page.Sections.Remove(section);
				}

            }
						
			// Order-related sections are added only to the "Feed" page, and only when that page
			// contains a Greeting section.
			if (pageType == "Feed") {
				var section = response.Page.Sections.FirstOrDefault(v => v.DisplayType == SectionType.Greeting);
				if (section != null) {
					var order = await OrderService.Instance.GetGreetingOrderDetail();
					if (order != null) {
						section.LinkText = "DELIVERY: "+order.DeliveryTimeslot.FormattedDeliveryWithDate (", ", "dddd");
					}

					FeedGreetingOrder = await OrderService.Instance.GetOrderHistory (true);
					// Collects the greeting orders that can still be modified or tracked, and is
					// null when the history or its order list is null.
					var onGreeting = FeedGreetingOrder?.Orders?.FindAll(o => o.IsOnGreeting && (o.Modifiable || o.Trackable)).ToList();

					// With several such orders, the single delivery link set above is cleared and
					// the multiple-orders section covers them instead.
					if(onGreeting?.Count > 1)
					{
						section.LinkText = "";
					}

					// Adds PastOrders whenever the history has orders, except when exactly one
					// greeting order is active and the greeting order detail is both trackable and
					// modifiable.
					if (FeedGreetingOrder != null && FeedGreetingOrder.Orders?.Count > 0 &&
						(onGreeting?.Count > 1 || 
							(onGreeting?.Count == 0 ||(onGreeting?.Count == 1 && !(order != null && order.Trackable && order.Modifiable))))){
						// Every insert goes to index 1, so later inserts land above earlier ones.
						// For example, one greeting order that is trackable and modifiable gives
						// Modify at index 1 and TrackOrder at index 2.
						response.Page.Sections.Insert (1, new FeedSection (){ DisplayType = SectionType.PastOrders });
					}                  

					if (AccountService.Instance.IsLoggedIn && onGreeting?.Count > 1) {
						response.Page.Sections.Insert (1, new FeedSection (){ DisplayType = SectionType.MultipleOrders, HeadlineText = onGreeting?.Count + " UPCOMING DELIVERIES: VIEW ALL" });
					}

					if(order != null && onGreeting?.Count == 1)
					{
                        if(AccountService.Instance.IsLoggedIn && order.Trackable)
						{
							response.Page.Sections.Insert (1, new FeedSection (){ DisplayType = SectionType.TrackOrder });
						}
                        if(AccountService.Instance.IsLoggedIn && order.Modifiable) {
							response.Page.Sections.Insert (1, new FeedSection (){ DisplayType = SectionType.Modify });
						}
					}				

					if (AccountService.Instance.DisplayDPBanner() && onGreeting?.Count == 0 && !CartService.Instance.IsDPPresentInCart()) {
                        response.Page.Sections.Insert(1, new FeedSection(){ DisplayType = SectionType.FreeDelivery });
                    }                        
				} 

			}

			// Only the final remaining section is flagged, and an empty list is left unflagged.
			if(response.Page.Sections.Count > 0)
			{
				response.Page.Sections.Last().IsLastCell = true;
			}

			return response.Page;

		}

        /// <summary>
        /// Lists the section types that GetFeed removes when they have nothing available to show.
        /// </summary>
        SectionType[] RemoveSectionIfNoProductsAvailable = new SectionType[] { SectionType.HorizontalPickList, SectionType.VerticalPickList, SectionType.TrendingModule }; 
		public async Task<HomeResponse> GetHomeDetailsCached(string pageType,bool forceUpdate = false)
        {
			// Any pageType other than "Feed" shares the TodaysPick cache slot.
			HomeResponse response = pageType == "Feed" ? HomeFeedResponseCached : HomeTodaysPickResponseCached;

			// A cached null from a failed fetch also triggers a refetch.
			if(response == null || forceUpdate)
			{
				response = await GetHomeDetails(pageType);
			}

			// The result overwrites the slot even when it is null.
			if(pageType == "Feed") {
				HomeFeedResponseCached = response;
			} else {
				HomeTodaysPickResponseCached = response;
			}
			return response;
        }

		public async Task<HomeResponse> GetHomeDetails(string pageType)
        {
            HomeResponse response = await FdApiClient.Instance.GetResponse<HomeResponse>(new HomeRequest
            {
                PageType = pageType,
                RequestedDate = DateTime.UtcNow.ToString("o"),
            });

            if (response.HasErrors)
            {
                return null;
            }
            // A response is kept if either Config or Data is present, and when both are null it is
            // treated like an error and returns null.
            if(response.Config == null && response.Data == null)
            {
                return null;
            }
            return response;
        }

        public async Task<HomeSectionResponse> GetHomeSectionDetails(string moduleId, string moduleContainerId)
        {
            HomeSectionResponse response = await FdApiClient.Instance.GetResponse<HomeSectionResponse>(new HomeSectionRequest
            {
                ModuleId = moduleId,
                ModuleContainerId = moduleContainerId,
                RequestedDate = DateTime.UtcNow.ToString("o"),
            });

            if (response.HasErrors)
            {
                return null;
            }
            if (response.Config == null && response.Data == null)
            {
                return null;
            }

            return response;
        }

		internal void SetUpAnalytics(FeedSection section)
		{
			string source;

			// The counter is incremented first, so the first section that reaches this point gets
			// position 01.
			sectionNumber++;

			// For example, CMSource "TodaysPick" on the third counted section gives location
			// "picks_pos03", and "Feed" gives "feed_pos03".
			source = (section.CMSource == "TodaysPick") ? "picks" : section.CMSource.ToLower();

			section.AnalyticsSource = new SectionAnalytics {
				AnalyticsChannel = "rec_cms",
				AnalyticsLocation = source + "_pos" + sectionNumber.ToString("D2"),
				AnalyticsTitle = section.Name,
			};
		}

		public async Task<FeedPage> GetCmsFeed(string pageType, string feedId)
        {
			await DatabaseService.HasInitialCatalog.Task;

			string previewFeedDate;

			DateTime feedDate;

			// A feedId that parses as a date selects a date-based preview, and any other value is
			// sent as a feed id. A null feedId fails to parse and then throws on Trim.
			if(DateTime.TryParse(feedId, out feedDate))
            {
				// Keeps only the day and appends a fixed 00:01 time with a -04:00 offset, whatever
				// time or zone the parsed value had.
				previewFeedDate = feedDate.ToString("yyyy-MM-dd") + "T00:01:00-04:00";
            }
            else
            {
				previewFeedDate = null;
			}

			CMSPreviewFeedResponse response;

			if (previewFeedDate == null)
			{
				response = await FdApiClient.Instance.GetResponse<CMSPreviewFeedResponse>(new CMSPreviewFeedRequest
				{
					PageType = pageType,
					RequestedDate = null,
					PlantId = DatabaseService.PlantId,
					Preview = "true",
					FeedId = feedId.Trim(),
				});
			}
            else
            {
				response = await FdApiClient.Instance.GetResponse<CMSPreviewFeedResponse>(new CMSPreviewFeedRequest
				{
					PageType =  pageType,
					RequestedDate = previewFeedDate,
					PlantId = DatabaseService.PlantId,
					Preview = "true",
					FeedId = null,
				});
			}

			if (response.HasErrors) {
				return null;
			}

			if (response.Page == null || response.Page.Sections == null)
			{
				return null;
			}

            // Unlike GetFeed, the preview keeps sections with empty pick lists and sets no
            // analytics.
            foreach (var section in response.Page.Sections.ToArray()) {
				try
				{
					if (section.DisplayType == SectionType.FeaturedProduct) {
						var prod = section.GetLinkedProduct();
						if (prod == null) {
							response.Page.Sections.Remove (section);
						} else {
							await prod.GetDetail();
						}
					}

					section.CMSource = pageType;

					await section.GetPickListProducts();

					section.Map();

				} catch(Exception ex){
					Log.Warn(ex, "Error Loading "+pageType + " Section");

					response.Page.Sections.Remove (section);
				}
            }

			if (pageType == "Feed") {
				var section = response.Page.Sections.FirstOrDefault(v => v.DisplayType == SectionType.Greeting);
				if (section != null) {
					Order order = await OrderService.Instance.GetGreetingOrderDetail ();
					if (order != null) {
						// Fills the greeting with the order status, the delivery text and a deep
						// link to that order's details.
						section.CaptionText = "STATUS UPDATE";
						section.HeadlineText = order.GreetingOrderStatus;
						section.BodyText = "Delivery is set for "+order.DeliveryTimeslot.FormattedDeliveryWithDate (", ","dddd");
						section.LinkText = "View order details";
						section.LinkPath = "caltaro://OrderDetails?id=" + order.Id.ToString ();
					}

					// Any order in the history adds PastOrders right after the first section.
					if ((await OrderService.Instance.GetOrderHistory(false))?.Orders?.Count > 0) {
						response.Page.Sections.Insert (1, new FeedSection (){ DisplayType = SectionType.PastOrders });
					}
				} 
			}

			if(response.Page.Sections.Count > 0)
			{
				response.Page.Sections.Last().IsLastCell = true;
			}

			return response.Page;
		}
    }
}
