/*
 * Quantity, description, configuration, stock text and error for one unavailable item.
 */
namespace BELLERIA.Data
{
	public class UnavailabilityItem
	{
		public decimal Quantity { get; set; }

		public string Description { get; set; }

		public string ConfigurationDesc { get; set; }

		public string InStock { get; set; }

		public UnavailabilityError Error { get; set; }
	}
}
