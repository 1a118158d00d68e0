/*
 * Named group of unavailable items.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
	public class UnavailabilityGroup
		{
			public string Name { get; set; }

			public List<UnavailabilityItem> Items { get; set; }
		}
}
