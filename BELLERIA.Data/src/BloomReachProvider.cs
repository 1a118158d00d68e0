/*
 * Builds tracking-pixel URLs for page views and user events and sends each one as a GET request.
 * Every public tracking method starts with the same head: the base pixel address, the account
 * parameter, an escaped cookie from GeneratePixelCookie, and a fresh GUID in rand so no two URLs
 * match. It then appends its own query parameters and hands the URL to SendPixelDataAsync. The
 * cookie depends on the current user id held by AccountService, and page addresses come from
 * FormatPageUrl. Callers get no result and see no error.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System;

namespace BELLERIA.Data
{
	public class BloomReachProvider
	{
		private string BaseBloomReachPixelUrl = "https://p.brsrvr.com/pix.gif";
		/// <summary>
		/// Already in key=value form, so it is appended directly after the question mark.
		/// </summary>
		private string AccountId = "acct_id=YOUR_ACCOUNT_ID";

		public void GenericPageView(string pageName, string pageType)
		{
			// Only these five names, compared lowercased, send a view; any other page name is
			// ignored. For example, 'Feed' gives ptype homepage, and 'TodaysPick' gives ptype
			// other and is reported under the name 'shop'.
			if (pageName.ToLower() == "home" || pageName.ToLower() == "homepage" || pageName.ToLower() == "shop" || pageName.ToLower() == "feed" || pageName.ToLower() == "todayspick")
			{
				var ptype = "";
				if (pageName.ToLower() == "home" || pageName.ToLower() == "homepage" || pageName.ToLower() == "feed")
				{
					ptype = "homepage";
				}
				else
				{
					ptype = "other";
				}

				// The rename happens after ptype is chosen, so todayspick stays 'other' while
				// sharing the shop title and url.
				if (pageName.ToLower() == "todayspick")
				{
					pageName = "shop";
				}

				// pageType is lowercased but not escaped here, because FormatPageUrl escapes the
				// whole assembled address.
				var pixelUrl = BaseBloomReachPixelUrl
					+ "?" + AccountId
					+ "&cookie2=" + GeneratePixelCookie()
					+ "&rand=" + Guid.NewGuid().ToString()
					+ "&type=pageview"
					+ "&title=" + Uri.EscapeDataString(pageName.ToLower())
					+ "&ptype=" + ptype
					+ "&url=" + FormatPageUrl(pageName.ToLower(), pageType.ToLower());
				SendPixelDataAsync(pixelUrl);
			}
		}


		public void SearchPageView(string searchTerm)
		{
			// The search term is sent twice, as title and as search_term, each escaped, and the
			// url points at a fixed search page.
			var pixelUrl = BaseBloomReachPixelUrl
				+ "?" + AccountId
				+ "&cookie2=" + GeneratePixelCookie()
				+ "&rand=" + Guid.NewGuid().ToString()
				+ "&type=pageview"
				+ "&title=" +  Uri.EscapeDataString(searchTerm)
				+ "&ptype=search"
				+ "&search_term=" + Uri.EscapeDataString(searchTerm)
				+ "&url=" + FormatPageUrl("search", "search");
			SendPixelDataAsync(pixelUrl);
		}

		public void ProductPageView(Product product)
		{

			// A null product sends nothing. CleanName is preferred over FullName for title and
			// product_name, while the url always uses CleanName.
			if (product != null)
			{
				var pixelUrl = BaseBloomReachPixelUrl
					+ "?" + AccountId
					+ "&cookie2=" + GeneratePixelCookie()
					+ "&rand=" + Guid.NewGuid().ToString()
					+ "&type=pageview"
					+ "&title=" + Uri.EscapeDataString((product.CleanName != null) ? product.CleanName: product.FullName)
					+ "&ptype=product"
					+ "&prod_id=" + product.ProdId
					+ "&product_name=" + Uri.EscapeDataString(((product.CleanName != null) ? product.CleanName : product.FullName))
					+ "&sku=" + product.Sku
					+ "&url=" + FormatPageUrl(product.CleanName, "product");
				SendPixelDataAsync(pixelUrl);
			}
		}

		public void CategoryPageView(Category category, string cat)
		{
			// The cat argument goes out escaped as its own parameter, while title and url come
			// from category.Name.
			var pixelUrl = BaseBloomReachPixelUrl
					+ "?" + AccountId
					+ "&cookie2=" + GeneratePixelCookie()
					+ "&rand=" + Guid.NewGuid().ToString()
					+ "&type=pageview"
					+ "&title=" + Uri.EscapeDataString(category.Name)
					+ "&ptype=category"
					+  "&cat=" + Uri.EscapeDataString(cat)
					+ "&cat_id=" + category.CatId
					+ "&url=" + FormatPageUrl(category.Name, "category");
			SendPixelDataAsync(pixelUrl);
		}

		public void ConversionPageView(OrderDetail orderDetail)
		{
			if (orderDetail?.CartDetail != null)
			{	
				// Line items are grouped by SKU code and only the first of each group is kept, so
				// two lines with the same SKU report only the first line's quantity and price.
				// Lines without a configuration fall into one shared null-key group.
				var products = orderDetail.CartDetail.GetAllLineItems().GroupBy(p => p?.ProductConfiguration?.SkuCode).Select(d => d?.First()).ToList();
				// basket_value and order_id use default ToString formatting. With no line items
				// the basket parameter is an empty string.
				var pixelUrl = BaseBloomReachPixelUrl
					+ "?" + AccountId
					+ "&cookie2=" + GeneratePixelCookie()
					+ "&rand=" + Guid.NewGuid().ToString()
					+ "&type=pageview"
					+ "&title=" + Uri.EscapeDataString("Order Confirmation")
					+ "&ptype=conversion"
					+ "&is_conversion=1"
					+ "&basket_value=" + orderDetail.CartDetail.EstimatedTotal.ToString()
					+ "&order_id=" + orderDetail.OrderNumber.ToString()
					+ "&basket=" + FormatBasketValueForProducts((products.Any())? products: new List<LineItem>())
					+ "&url=" + FormatPageUrl("Order Confirmation", "conversion");
				SendPixelDataAsync(pixelUrl);
			}
		}

		public string FormatPageUrl(string pageName, string pageType)
		{
			// The whole address, slashes included, is percent-escaped so it can sit inside the url
			// query parameter. For example, ('shop', 'home') yields the escaped site root followed
			// by /home/shop.
			return Uri.EscapeDataString("http://grocer.example/" + pageType + "/" + pageName);
		}

		/// <summary>
		/// Encodes each line item as a '!'-prefixed record of apostrophe-separated fields: i
		/// product id, s sku, n escaped full name, q quantity, p unit price. For example, id 12,
		/// sku AB, quantity 2 and price 7 give '!i12'sAB'n…'q2'p3.5'. The id, sku and name appear
		/// only when a cached product exists, and the name only when it is non-null.
		/// </summary>
		public string FormatBasketValueForProducts(List<LineItem> lineItems)
		{
			StringBuilder basketProductString = new StringBuilder("");
			foreach(LineItem lineItem in lineItems)
			{
				basketProductString.Append("!");
				if(lineItem.ProductConfiguration != null)
				{
					if (lineItem.ProductConfiguration.CachedProduct != null)
					{
						basketProductString.Append("i" + lineItem.ProductConfiguration.CachedProduct.ProdId);
						basketProductString.Append("'s" + lineItem.ProductConfiguration.CachedProduct.Sku);
						if (lineItem.ProductConfiguration.CachedProduct.FullName != null)
							basketProductString.Append("'n" + Uri.EscapeDataString(lineItem.ProductConfiguration.CachedProduct.FullName));
					}
					// q is the quantity cast to int, whereas p divides the price by the uncast
					// quantity.
					basketProductString.Append("'q" + ((int)lineItem.ProductConfiguration.Quantity).ToString());
				}
				basketProductString.Append("'p" + (lineItem.Price / (double)lineItem.ProductConfiguration.Quantity).ToString());
			}
			return basketProductString.ToString();
		}


		/// <summary>
		/// Produces 'uid=&lt;id&gt;:v=app:ts=&lt;ms&gt;:hc=&lt;1|2&gt;', escaped as a whole, where
		/// ts is milliseconds since the Unix epoch in UTC.
		/// </summary>
		public string GeneratePixelCookie()
		{
			var ts = (long)(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1))).TotalMilliseconds;
			var pixelCookie = "uid=" + GeneratePixelUuid()
							+ ":v=app"
							+ ":ts=" + ts.ToString()
							+ ":hc=" + CheckIfReturningUser();
			return Uri.EscapeDataString(pixelCookie);

		}



		/// <summary>
		/// hc is '2' whenever AccountService reports a non-empty current user id, and '1'
		/// otherwise.
		/// </summary>
		public string CheckIfReturningUser()
		{
			string isreturn = "1";
			string customerid = AccountService.Instance.CurrentUserID;
			if (!string.IsNullOrEmpty(customerid))
			{
				isreturn = "2";
			}
			return isreturn;
		}

		/// <summary>
		/// Starts from FdApiClientUrl.TransactionSource. With a signed-in user id it becomes
		/// '&lt;userid&gt;_&lt;source&gt;'; without one the bare source is the uid.
		/// </summary>
		public string GeneratePixelUuid()
		{
			string cookie = FdApiClientUrl.TransactionSource;
			string customerid = AccountService.Instance.CurrentUserID;
			if (!string.IsNullOrEmpty(customerid))
			{
				cookie = customerid + "_" + cookie;
			}
			return cookie;
		}


		public void SearchEvent(string searchTerm)
		{
			// Reports a submitted query in the suggest group with etype submit. Unlike
			// SearchPageView, it carries no url or ptype.
			var pixelUrl = BaseBloomReachPixelUrl
					+ "?" + AccountId
					+ "&cookie2=" + GeneratePixelCookie()
					+ "&rand=" + Guid.NewGuid().ToString()
					+ "&type=event"
					+ "&group=suggest"
					+ "&etype=submit"
					+ "&q=" + Uri.EscapeDataString(searchTerm);
			SendPixelDataAsync(pixelUrl);
		}


		public void SuggestEvent(string suggestTerm, string searchValue)
		{
			// Records a click on a suggestion: q carries suggestTerm and aq carries searchValue,
			// both escaped.
			var pixelUrl = BaseBloomReachPixelUrl
					+ "?" + AccountId
					+ "&cookie2=" + GeneratePixelCookie()
					+ "&rand=" + Guid.NewGuid().ToString()
					+ "&type=event"
					+ "&group=suggest"
					+ "&etype=click"
					+ "&q=" + Uri.EscapeDataString(suggestTerm)
					+ "&aq=" + Uri.EscapeDataString(searchValue);
			SendPixelDataAsync(pixelUrl);			
		}

		public void AddToCartEvent(ProductConfiguration productConfig)
		{
			string cleanProdName = "";
			// prod_name falls back to an empty string when there is no cached product or clean
			// name. prod_id and sku are read from Product, not CachedProduct.
			if (productConfig != null && productConfig.CachedProduct?.CleanName != null)
				cleanProdName = productConfig?.CachedProduct?.CleanName;
			
			var pixelUrl = BaseBloomReachPixelUrl
					+ "?" + AccountId
					+ "&cookie2=" + GeneratePixelCookie()
					+ "&rand=" + Guid.NewGuid().ToString()
					+ "&type=event"
					+ "&group=cart"
					+ "&etype=click-add"
					+ "&prod_id=" + productConfig.Product.Id
					+ "&prod_name=" + Uri.EscapeDataString(cleanProdName)
					+ "&sku=" + productConfig.Product.Sku.Code;
			SendPixelDataAsync(pixelUrl);	
		
		}

		/// <summary>
		/// async void with every exception caught and discarded, so callers cannot await it and
		/// request failures never reach them. A new handler and HttpClient are built per call, and
		/// the response is not read.
		/// </summary>
		public async void SendPixelDataAsync(string url)
		{
			try
			{
				HttpClientHandler handler = new HttpClientHandler();
				using (HttpClient client = new HttpClient(handler))
				{
					var response = await client.GetAsync(url);
				}
			}
			catch(Exception)
			{
			}
		}		
	}
}
