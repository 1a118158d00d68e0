/*
 * GET request for every item the user has ordered, with paging values sent as strings.
 */
using Talvador.Core;


namespace BELLERIA.Data
{
	[Endpoint("/{username}/quickshop/geteveryitemeverorderedEX/", HttpMethod.GET)]
	public class MyItemsRequest : FdRequest
	{
		public string page { get; set; }
		public string max{ get; set; }

		public MyItemsRequest ()
		{
			// Defaults ask for the first page with a maximum of 20000 items.
			page = "1";
			max = "20000";
		}
	}
}
