/*
 * Removes every character except the ASCII digits 0-9, e.g. "a1-b2" becomes "12".
 */
using System.Text.RegularExpressions;

namespace Talvador.Core.Helpers
{
	public static class StringHelper
	{
		public static string StripNonNumeric(string input)
		{
			return Regex.Replace(input, "[^0-9]", "");
		}
	}
}
