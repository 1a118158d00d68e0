/*
 * Plain holder for one sort choice: id, name and selection flag.
 */
namespace BELLERIA.Data
{
	public class SortOption
	{
		public string Id { get; set; }

		public string Name { get; set; }

		public bool Selected { get; set; }

		private bool OrderAscending { get; set; }
	}
}
