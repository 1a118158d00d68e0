/*
 * Static checks for address and account form fields. Most validators return null when the value
 * passes and a ValidationResult carrying a message when it fails. ValidateZip instead returns an
 * empty, valid result on success, so callers must accept both null and IsValid as success. Each
 * validator starts with RequiredField, so null or empty input always fails with that field's
 * message.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using BELLERIA.Data;

namespace EvdeRio
{
    public class ValidationHelpersAndroid
    {
        public static async Task<bool> ZipCodeSetter(string value, Address address)
        {
            // The value is stored before any check, so a null or rejected value still replaces the
            // address's postal code.
            address.PostalCode = value;

            if (address.PostalCode == null)
            {
                return false;
            }

            // Longer input is cut to its first five characters and accepted without a lookup. For
            // example, "123456" becomes "12345" and the method returns true.
            if (address.PostalCode.Length > 5) 
            {
                // trim the postalCode string to only allow 5 digits.
                address.PostalCode = address.PostalCode.Substring(0, 5);
                return true;
            }

            if (address.PostalCode.Length == 5)
            {
                var cityState = await GeocodeService.GetAddressByZip(address.PostalCode);
                if (cityState?.City != null)
                {
                    // The city is lowercased and then title-cased, so "SPRINGFIELD" becomes
                    // "Springfield". A lookup without a city, or input shorter than five
                    // characters, returns false.
                    address.City = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(cityState.City.ToLower());
                    address.State = cityState.State;
                    return true;
                }
            }
            return false;

        }

        public static ValidationResult ValidateZip(string zip)
        {
            var result = RequiredField(zip, "Zip code cannot be empty");
            if (result != null)
                return result;

            // Only the digit count matters, wherever the digits sit. "12-345" passes, while "1234"
            // and "123456" fail.
            if (zip.Count(char.IsDigit) == 5)
                return new ValidationResult();

            return new ValidationResult("Invalid zip code");
            
        }

        public static ValidationResult ValidatePhone(string phone)
        {
            var result = RequiredField(phone, "Required (Enter a U.S. phone number only)");
            if (result != null)
                return result;

            // Accepts only the fully formatted form, such as "(555) 123-4567". Bare digits like
            // "5551234567" fail.
            if (Regex.IsMatch(phone, @"^\(\d\d\d\) \d\d\d-\d\d\d\d$"))
                return null;

            return new ValidationResult("Incomplete phone number (U.S. Only)");
        }

        public static ValidationResult ValidateEmail(string email)
        {
            var result = RequiredField(email, "Required");
            if (result != null)
                return result;

            if (Regex.IsMatch(email, @"^[a-zA-Z0-9_.+-]+@[a-zA-Z0-9-]+\.[a-zA-Z0-9-.]+$"))
                return null;

            return new ValidationResult("Incomplete e-mail address");
           
        }

        public static ValidationResult ValidatePassword(string password, HelperMethods.AccessMode mode = HelperMethods.AccessMode.CreateAccount)
        {
            var result = RequiredField(password, "Required");
            if (result != null)
                return result;

            // In any other mode, every non-empty password passes.
            if (mode == HelperMethods.AccessMode.CreateAccount)
            {
                // Minimum password requirement only applies for account creation
                if (password.Length >= 6)
                    return null;

                return new ValidationResult("Password must be at least 6 characters");
            }
            
            return null;
        }

		public static ValidationResult RequiredField(string value, string message = "Required")
		{
			if (string.IsNullOrEmpty(value))
				return new ValidationResult(message);

			return null;
		}

		/// <summary>
		/// Strips phone formatting, turning "(555) 123-4567" into "5551234567". A null argument
		/// throws at the first Contains call.
		/// </summary>
		public static string RemoveSpecialChars(string str)
		{
			// Create  a string array and add the special characters you want to remove
			string[] chars = new string[] { "(", ")", "-", " " };
			//Iterate the number of times based on the String array length.
			for (int i = 0; i < chars.Length; i++)
			{
				if (str.Contains(chars[i]))
				{
					str = str.Replace(chars[i], "");
				}
			}
			return str;
		 }
   }
}
