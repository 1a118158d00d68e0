/*
 * Plain holder for one cookie's name, value, path and domain; ToString puts all four in one
 * bracketed line.
 */
namespace Talvador.Core
{
	public class CookieJar
	{
		public string Name { get; set; }

		public string Value { get; set; }

		public string Path { get; set; }

		public string Domain { get; set; }

		public override string ToString()
		{
			return string.Format("[CookieStorage: Name={0}, Value={1}, Path={2}, Domain={3}]", Name, Value, Path, Domain);
		}
	}
}
