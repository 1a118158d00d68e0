using System;
using System.Linq;
using SQLite;

namespace BELLERIA.Data
{
	/// <summary>
	/// Stores the raw phone text; the numeric and formatted forms are derived on each read, and
	/// [Ignore] keeps them out of the SQLite table.
	/// </summary>
	public class PhoneNumber
	{
		public PhoneNumber()
		{
		}

		public string Phone { get; set; }
		public string Ext { get; set; }

		public override string ToString()
		{
			return (Phone ?? string.Empty) + (!string.IsNullOrEmpty(Ext) ? " " + Ext : string.Empty);
		}

		/// <summary>
		/// Backwards-compatible with old PhoneNumber type...
		/// </summary>
		[Ignore]
		public string PhoneFormatted
		{ 	
			get
			{
				// Getter reformats the digits, while the setter stores the input as given.
				return PhoneNumeric is long ? PhoneNumber.FormatPhone(PhoneNumeric) : null;
			}
			set
			{
				Phone = value;
			}
		}

		[Ignore]
		public long? PhoneNumeric
		{
			get
			{
				return PhoneNumber.ParsePhone(Phone);
			}
			set
			{
				// Null becomes an empty string, which parses back to null.
				Phone = value.ToString();
			}
		}

		/// <summary>
		/// Formats the phone number
		/// </summary>
		/// <returns>The phone.</returns>
		public static string FormatPhone(string phoneString)
		{
			var phoneNumeric = PhoneNumber.ParsePhone(phoneString);

			return PhoneNumber.FormatPhone(phoneNumeric);
		}


		/// <summary>
		/// Formats the phone number
		/// </summary>
		/// <returns>The phone.</returns>
		public static string FormatPhone(long? phoneNumeric)
		{
			if (phoneNumeric == null)
			{
				return null;
			}

			// Digits beyond the tenth are dropped; 2125551234 becomes "(212) 555-1234", 21255
			// becomes "(212) 55".
			var chars = phoneNumeric.ToString().ToCharArray().Take(10).ToList();
			var len = chars.Count;

			// Insert parens and dashes as needed only for (6 digit minimum)
			if (len > 3)
			{
				chars.Insert(0, '(');
				chars.Insert(4, ')');
				chars.Insert(5, ' ');
			}
			if (len > 6)
			{
				chars.Insert(9, '-');
			}

			return new string(chars.ToArray());
		}

		/// <summary>
		/// Parses the phone number with at least 10 digits. Removes special characters.
		/// </summary>
		/// <returns>The phone.</returns>
		/// <param name="phone">Phone.</param>
		public static long? ParsePhone(string phone)
		{
			long numericPhone;
			// Every non-digit is removed before parsing, so "(212) 555-1234 x5" gives 21255512345;
			// no digits, or more than a long holds, gives null. Leading zeros are lost.
			if (long.TryParse(new string((phone ?? "").ToCharArray().Where(c => Char.IsDigit(c)).ToArray()), out numericPhone))
			{
				return numericPhone;
			}
			return null;
		}
	}
}
