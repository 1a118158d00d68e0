/*
 * Requests every past-purchase item for one department; the path fixes filterdays to none and
 * sortby to name. The response holds wrapped products with SKU, quantity, category and product
 * ids, along with counts and the highest deal percentage.
 */
using System;
using System.Collections.Generic;
using Talvador.Core;
using System.Runtime.Serialization;

namespace BELLERIA.Data
{

	[Endpoint ("/{username}/quickshop/dept/id/{deptid}/filterdays/none/sortby/name/geteveryitemfordept/", HttpMethod.Post)]
	public class PastPurchasesRequest : FdRequest
	{
		/// <summary>
		/// Kept out of the serialized body; it only fills the {deptid} path segment.
		/// </summary>
		[IgnoreDataMember]
		public string DepartmentId { get; set; }

		protected override string GetFullEndpoint (string endpointUri)
		{
			ValidatePropertyFilled (DepartmentId, "DepartmentId");
			// The base endpoint is built first, then {deptid} in the result is replaced, after the
			// value is checked.
			return base.GetFullEndpoint (endpointUri).Replace ("{deptid}", DepartmentId);
		}
	}

	public class PastPurchasesResponse : FdResponse
	{
		public List<PastPurchaseResponseProduct> Products;
		public int TotalResultCount { get; set; }
		public int ResultCount { get; set; }
		public int HighestDealPercentage { get; set; }

		public class PastPurchaseResponseProduct
		{
			public BrowseCategoryResponse.BrowseCategoryResponseProduct Product { get; set; }
			public string SkuCode { get; set; }
			public int Quantity { get; set; }
			public string CategoryId { get; set; }
			public string ProductId { get; set; }
		}
	}
}
