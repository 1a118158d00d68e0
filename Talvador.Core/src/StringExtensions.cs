/*
 * Helpers for quoted or plain comma lists, bounded substrings and parsing dates against fixed
 * formats.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Talvador.Core
{
	public static class StringExtensions
	{
		/// <summary>
		/// Null and empty items are dropped, e.g. {"a","","b"} gives "'a','b'".
		/// </summary>
		public static string AsQuotedCommaList(this IEnumerable<string> strings)
		{
			string retVal = string.Join(",",
				from s in strings
				where !string.IsNullOrEmpty(s)
				select "'" + s + "'"
				);

			return retVal;
		}

		public static string AsCommaList(this IEnumerable<string> strings)
		{
			string retVal = string.Join(",",
				from s in strings
				where !string.IsNullOrEmpty(s)
				select s);

			return retVal;
		}

		public static string[] FromCommaList(this string commaList)
		{
			// An empty string gives an empty array, null gives null, and "a,b" gives ["a","b"].
			if (commaList == string.Empty) return new string[0];
			return commaList?.Split(',');
		}

		public static string QuoteCommaList(this string commaList)
		{
			// Unlike AsQuotedCommaList, empty items are kept, e.g. "a,,b" gives "'a','','b'";
			// throws on null.
			string retVal = string.Join(",",
				from val in commaList.Split(',')
				select "'" + val + "'");

			return retVal;
		}

		public static string SubstringOrShort(this string str, int len)
		{
			return str.SubstringOrShort(0, len);
		}

		public static string SubstringOrShort(this string str, int start, int len)
		{
			if (str == null)
				return String.Empty;
			// The length check ignores start: "hello" with start 2 and len 5 comes back whole,
			// while start 3 and len 4 hits the next check and gives "lo".
			if (str.Length <= len)
				return str;
			if (start + len > str.Length)
				return str.Substring(start);
			return str.Substring(start, len);
		}

		public static DateTime DateFromString(this string dateString, string[] dateFormats)
		{
			DateTime ret;
			// On failure ret is DateTime.MinValue; the null provider means the current culture.
			DateTime.TryParseExact(dateString, dateFormats, null, System.Globalization.DateTimeStyles.None, out ret);
			return ret;
		}

	}
}
