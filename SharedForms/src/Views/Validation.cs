/*
 * Checks form input for zip codes, U.S. phone numbers and e-mail addresses, and fills an Address
 * from a zip code lookup. Each validator first calls RequiredField, so null or empty input returns
 * that message before any length or pattern check. ZipCodeSetter stores the code on the address
 * and, for five characters, takes city and state from GeocodeService.
 */
using BELLERIA.Data;
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace SharedForms.Views
{
    public class Validation
    {
        /// <summary>
        /// Input longer than five characters is cut to its first five and returns true without a
        /// lookup; exactly five triggers the lookup, and shorter codes return false.
        /// </summary>
        public static async Task<bool> ZipCodeSetter(string value, Address address)
        {

            address.PostalCode =value;
            if (address.PostalCode == null)
                return false;
            if (address.PostalCode.Length > 5)
            {
                address.PostalCode = address.PostalCode.Substring(0, 5);
                return true;

            }
            else if (address.PostalCode.Length == 5)
            {
                var city = await GeocodeService.GetAddressByZip(address.PostalCode);
                if (city != null)
                { 
                if (city.City != null)
                {
                    // Lowercasing and then uppercasing with the current culture stores "Austin" as
                    // "AUSTIN".
                    address.City = (CultureInfo.CurrentCulture.TextInfo.ToUpper(city.City.ToLower()));
                    address.State = city.State;
                    return true;
                }
                }
            }
            return false;
        }
        /// <summary>
        /// A five-character zip gets a result with no message, which reads as valid; only length is
        /// checked, so "ABCDE" passes.
        /// </summary>
        public static ValidationResults ValidateZip(string zip)
        {

            var results = RequiredField(zip, "Zip code cannot be empty");
            if (results != null) return results;

            return zip.Length != 5
                ? new ValidationResults("Invalid zip code")
                : new ValidationResults();
        }
        public static ValidationResults ValidatePhone(string phone)
        {

            var results = RequiredField(phone, "Required (Enter a U.S. phone number only)");
            if (results != null) return results;

            // Only the form "(555) 123-4567" matches, so "5551234567" fails; on a match, phone and
            // email return null rather than a result object.
            var match = Regex.IsMatch(phone, @"^\(\d\d\d\) \d\d\d-\d\d\d\d$");

            return !match
                ? new ValidationResults("Incomplete phone number (U.S. Only)")
                : null;
        }
        public static ValidationResults ValidateEmail(string email)
        {
            var results = RequiredField(email, "Required");
            if (results != null) return results;

            var match = Regex.IsMatch(email, @"^[a-zA-Z0-9_.+-]+@[a-zA-Z0-9-]+\.[a-zA-Z0-9-.]+$");

            return !match
                ? new ValidationResults("Incomplete e-mail address")
                : null;
        }

        public static ValidationResults RequiredField(string value, string message = "Required")
        {
            if (string.IsNullOrEmpty(value))
            {
                return new ValidationResults(message);
            }

            return null;
        }
        /// <summary>
        /// Strips parentheses, hyphens and spaces, turning "(555) 123-4567" into "5551234567".
        /// </summary>
        public static string RemoveSpecialChars(string str)
        {
            var toCheck = new[] { "(", ")", "-", " " };
            for (int i = 0; i < toCheck.Length; i++)
            {
                if (str.Contains((toCheck[i])))
                {
                    str = str.Replace(toCheck[i], "");
                }
            }
            return str;
        }
    }



}
