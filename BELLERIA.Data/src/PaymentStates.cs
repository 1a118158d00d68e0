/*
 * Converts between US state or country codes and their display names, in both directions.
 * PaymentStates and PaymentCountries each own one case-insensitive table from code to name and
 * pass it to CodeTable, which does every lookup. Code to name is a hashed lookup on the trimmed
 * code. Name to code scans the entries and compares the trimmed name without regard to case.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELLERIA.Data
{
	/// <summary>
	/// US states (and DC) by postal code. An unknown code or name gives null.
	/// </summary>
	public static class PaymentStates
	{
		/// <summary>
		/// Built with OrdinalIgnoreCase, so "ny", "Ny" and "NY" reach the same entry. It holds 51
		/// codes: the 50 states plus DC.
		/// </summary>
		static readonly Dictionary<string, string> CodesToNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{"AL", "Alabama"}, {"AK", "Alaska"}, {"AZ", "Arizona"}, {"AR", "Arkansas"}, {"CA", "California"},
			{"CO", "Colorado"}, {"CT", "Connecticut"}, {"DE", "Delaware"}, {"DC", "District of Columbia"}, {"FL", "Florida"},
			{"GA", "Georgia"}, {"HI", "Hawaii"}, {"ID", "Idaho"}, {"IL", "Illinois"}, {"IN", "Indiana"},
			{"IA", "Iowa"}, {"KS", "Kansas"}, {"KY", "Kentucky"}, {"LA", "Louisiana"}, {"ME", "Maine"},
			{"MD", "Maryland"}, {"MA", "Massachusetts"}, {"MI", "Michigan"}, {"MN", "Minnesota"}, {"MS", "Mississippi"},
			{"MO", "Missouri"}, {"MT", "Montana"}, {"NE", "Nebraska"}, {"NV", "Nevada"}, {"NH", "New Hampshire"},
			{"NJ", "New Jersey"}, {"NM", "New Mexico"}, {"NY", "New York"}, {"NC", "North Carolina"}, {"ND", "North Dakota"},
			{"OH", "Ohio"}, {"OK", "Oklahoma"}, {"OR", "Oregon"}, {"PA", "Pennsylvania"}, {"RI", "Rhode Island"},
			{"SC", "South Carolina"}, {"SD", "South Dakota"}, {"TN", "Tennessee"}, {"TX", "Texas"}, {"UT", "Utah"},
			{"VT", "Vermont"}, {"VA", "Virginia"}, {"WA", "Washington"}, {"WV", "West Virginia"}, {"WI", "Wisconsin"},
			{"WY", "Wyoming"},
		};

		/// <summary>
		/// Built once from the table's names when the class is first used, and every read returns
		/// this same list instance.
		/// </summary>
		public static List<string> States { get; } = CodesToNames.Values.ToList();

		public static string CodeToName(string code)
		{
			// Returns null for a null code as well as for an unknown one.
			return CodeTable.Find(CodesToNames, code);
		}

		public static string NameToCode(string name)
		{
			return CodeTable.FindCode(CodesToNames, name);
		}
	}

	/// <summary>
	/// Countries by ISO code. An unknown code or name gives null.
	/// </summary>
	public static class PaymentCountries
	{
		/// <summary>
		/// Kept apart from the state table, so the key "CA" means Canada here and California there.
		/// </summary>
		static readonly Dictionary<string, string> CodesToNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{"US", "United States"}, {"CA", "Canada"}, {"MX", "Mexico"}, {"PR", "Puerto Rico"}, {"GB", "United Kingdom"},
			{"IE", "Ireland"}, {"FR", "France"}, {"DE", "Germany"}, {"IT", "Italy"}, {"ES", "Spain"},
			{"IL", "Israel"}, {"IN", "India"}, {"CN", "China"}, {"JP", "Japan"}, {"KR", "South Korea"},
			{"AU", "Australia"}, {"BR", "Brazil"},
		};

		public static string CodeToName(string code)
		{
			return CodeTable.Find(CodesToNames, code);
		}

		public static string NameToCode(string name)
		{
			return CodeTable.FindCode(CodesToNames, name);
		}
	}

	static class CodeTable
	{
		internal static string Find(Dictionary<string, string> table, string code)
		{
			string name;
			// The code is trimmed before the hashed lookup, so " tx " gives "Texas". A null code
			// is rejected before Trim could throw.
			return code != null && table.TryGetValue(code.Trim(), out name) ? name : null;
		}

		internal static string FindCode(Dictionary<string, string> table, string name)
		{
			// With no match, FirstOrDefault yields a default pair whose Key is null. So "Atlantis"
			// gives null, while " texas" gives "TX".
			return name == null ? null : table.FirstOrDefault(p => string.Equals(p.Value, name.Trim(), StringComparison.OrdinalIgnoreCase)).Key;
		}
	}
}
