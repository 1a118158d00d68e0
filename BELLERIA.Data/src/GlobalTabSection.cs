/*
 * The app's global tabs; Shop is an alias for Home.
 */
namespace BELLERIA.Data
{
	public enum GlobalTabSection
	{
		Home, Search, Browse, MyStore, Bag,
		/// <summary>
		/// Shop takes Home's value 0, so the two compare equal.
		/// </summary>
		Shop  = Home
	}
}
