/*
 * A plain model of a sales unit, with a flag marking the default one.
 */
namespace BELLERIA.Data
{
	public class SalesUnit
	{
		public string Name { get; set; }

		public string Description { get; set; }

		public bool DefaultSalesUnit { get; set; }
	}
}
