/*
 * Lets any object call Serialize() and any string call Deserialize<T>(), each passing straight to
 * JsonHelper.
 */
namespace Talvador.Core
{
	/// <summary>
	/// JsonHelper as extension methods.
	/// </summary>
	public static class JsonExtensions
	{
		public static string Serialize(this object obj)
		{
			return JsonHelper.Serialize(obj);
		}

		public static T Deserialize<T>(this string json)
		{
			return JsonHelper.Deserialize<T>(json);
		}
	}
}
