// Stand-in for FFImageLoading's cache and work types that the pages set: CacheType, LoadingPriority, ITransformation.
namespace FFImageLoading.Cache
{
	public enum CacheType
	{
		Memory,
		Disk,
		All,
		None
	}
}

namespace FFImageLoading.Work
{
	public enum LoadingPriority
	{
		Lowest = -10,
		Low = -5,
		Normal = 0,
		High = 5,
		Highest = 10
	}

	/// <summary>A change made to an image after loading; the key tells transformations apart.</summary>
	public interface ITransformation
	{
		string Key { get; }
	}
}
