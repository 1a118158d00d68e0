/*
 * Catalog identity made of an e-store and a plant id.
 */
namespace BELLERIA.Data
{
	public class CatalogInfo
	{
	    public CatalogKey Key;
	}


    public class CatalogKey
    {
		public string EStore;
		public string PlantId;
	}
}
