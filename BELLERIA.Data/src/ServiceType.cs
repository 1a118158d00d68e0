/*
 * Order service types: pickup, home, corporate and FDX, values 0 to 3.
 */
namespace BELLERIA.Data
{
	public enum ServiceType
	{
		PICKUP,
		HOME,
		CORPORATE,
		FDX
	}
}
