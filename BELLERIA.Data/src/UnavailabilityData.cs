/*
 * Unavailability details paired with the groups of affected items.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
	public class UnavailabilityData
	{

		public Unavailability Unavailability { get; set; }

		public List<UnavailabilityGroup>  Groups { get; set; }
	}
}
