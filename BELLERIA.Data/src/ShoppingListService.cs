/*
 * Defines a POST listing the user's shopping lists. The request has no fields of its own, and each
 * item returns an id, label, caption, creation date text and product count.
 */
using System.Collections.Generic;
using Talvador.Core;

namespace BELLERIA.Data
{
	[Endpoint("/{username}/shoppinglists/", HttpMethod.Post)]
	public class MyShoppingListsRequest : FdRequest
	{
	}

	public class MyShoppingListsResponse : FdResponse
	{
		public List<MyShoppingListItem> Lists { get; set; }

	}

	public class MyShoppingListItem
	{
		public string Id { get; set; }

		public string Label { get; set; }

		public string Caption { get; set; }

		public string DateCreated { get; set; }
		public uint ProductCount { get;  set; }
	}
}
