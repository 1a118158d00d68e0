/*
 * Paged search request whose extra query values are computed on read.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
	[Endpoint("/searchEX/", HttpMethod.GET)]
	public class SearchRequest : FdPagedRequest
	{
		public string Query { get; set; }



		/// <summary>
		/// PageType is fixed, and SearchParams mirrors Query.
		/// </summary>
		public string PageType {
			get {
				return "SEARCH";
			}
		}

		public string SearchParams {
			get {
				return Query;
			}
		}

		/// <summary>
		/// Read from the ad helper singleton each time the request is built; Lat maps its flag to
		/// "1" or "0".
		/// </summary>
		public string PdUserID {
			get {
				return HookLogicHelper.instance.AdID;
			}		
		}

		public string Lat {
			get {
				return HookLogicHelper.instance.LatEnabled ? "1" : "0";
			}		
		}
		public string Platform {
			get {
				return "app";
			}		
		}


	}
}
