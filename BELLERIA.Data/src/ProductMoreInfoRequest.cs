/*
 * Builds a GET request for a product's extra information that expects HTML back instead of parsed
 * data. The route is filled the same way as for product details, and a browser-style User-Agent
 * header is added; the response type adds nothing to FdResponse.
 */
using Talvador.Core;
using BELLERIA.Data;
using System;
using System.Collections.Generic;
using System.Net;

namespace BELLERIA.Data
{
    [Endpoint("/product/moreinfo/catid/{catid}/id/{prodid}", HttpMethod.Get)]
	public class ProductMoreInfoRequest : FdRequest
	{
		public string ProductId
		{
			get;
			set;
		}

		public ProductMoreInfoRequest() : base()
		{
			IsHtmlResponse = true;
		}

		protected override string GetFullEndpoint(string endpointUri)
		{
			ValidatePropertyFilled(ProductId, "ProductId");

			return endpointUri
				.Replace("{catid}", "none")
				.Replace("{prodid}", ProductId);
		}
		

		/// <summary>
		/// Returns a single header: the fixed User-Agent string, keyed by the header enum's name.
		/// </summary>
		public IEnumerable<KeyValuePair<string, string>> GetAdditionalHeaders()
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			
			values.Add(HttpRequestHeader.UserAgent.ToString(), 
				"Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/535.2 (KHTML, like Gecko) Chrome/15.0.874.121 Safari/535.2");
			
			return values;
		}
	}

	public class ProductMoreInfoResponse : FdResponse
	{
		public ProductMoreInfoResponse()
		{
		}
	}
}
