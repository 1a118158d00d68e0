/*
 * GET request for the checkout order review, with a delivery pass cart flag.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
	using BELLERIA.Data;

	[Endpoint("/{username}/checkout/checkout/revieworderdetail/", HttpMethod.GET)]
	public class ReviewOrderDetailRequest : FdRequest
	{
		public bool DlvPassCart { get; set; }
	}
}
