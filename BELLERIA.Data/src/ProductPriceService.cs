/*
 * Asks the server for the price of a configured product and quantity. The request copies product,
 * quantity, sales unit and options from a ProductConfiguration, and the response gives the price
 * and an estimated quantity.
 */
using System;
using Talvador.Core;
using System.Collections.Generic;

namespace BELLERIA.Data
{

	[Endpoint("/product/getprice/catid/{catid}/Id/{prodid}", HttpMethod.Post)]
	public class ProductPriceRequest : FdRequest
	{
		public ProductConfiguration.ProductId Product { get; set; }

		public decimal Quantity { get; set; }

		public ProductConfiguration.SalesUnitId SalesUnit { get; set; }

		public Dictionary<string, string> Options { get; set; }

		public ProductPriceRequest (ProductConfiguration productConfig)
		{
			Product = productConfig.Product;
			Quantity = productConfig.Quantity;
			// A missing sales unit defaults to one named "EA", and missing options default to an
			// empty dictionary, so the constructor never leaves either null.
			SalesUnit = productConfig.SalesUnit ?? new ProductConfiguration.SalesUnitId { Name = "EA" };
			Options = productConfig.Options ?? new Dictionary<string, string> ();
		}

		protected override string GetFullEndpoint (string endpointUri)
		{
			// The category segment is always "none". The base endpoint method isn't called, so
			// only these two placeholders are filled.
			return endpointUri.Replace ("{catid}", "none").Replace ("{prodid}", Product.Id);
		}
	}

	public class ProductPriceResponse : FdResponse
	{
		public decimal Price;
		public decimal EstimatedQuantity;
	}
}
