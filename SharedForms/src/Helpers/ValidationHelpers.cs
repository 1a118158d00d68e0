/*
 * Field validators that return a ValidationResult carrying an error message, plus ZipCodeSetter,
 * which stores a typed postal code and, once it has five characters, fills in city, state and
 * unattended-delivery eligibility from remote lookups. Most validators return null when the input
 * passes, so callers must treat null as valid. ValidateZip instead returns an empty result whose
 * IsValid is true.
 */
using System.Threading.Tasks;
using BELLERIA.Data;
using System.Globalization;
using Talvador.Core;
using System.Text.RegularExpressions;
using System.Linq;
using System;
using SharedForms.Helpers;

namespace SharedForms.Helpers
{
public static class ValidationHelpers
{
    /// <summary>
    /// Returns false for null or for fewer than five characters, and returns true once a
    /// five-character code has been looked up, even if the lookup found no city. Longer input is
    /// cut to its first five characters, so a nine-character entry keeps only the first five.
    /// </summary>
    public static async Task<bool> ZipCodeSetter(string value, Address request)
    {
        request.PostalCode = value;
        if (request.PostalCode == null)
            return false;
        
		if (request.PostalCode.Length > 5)
        {
            request.PostalCode = request.PostalCode.Substring (0, 5);
        }
        if (request.PostalCode.Length == 5)
        {
            using (ProgressHelper.ShowGlobalProgressSpinner())
            {
                var city = await BELLERIA.Data.GeocodeService.GetAddressByZip(request.PostalCode);
                if (city != null && city.City != null)
                {
                    // The name is lowercased first because ToTitleCase leaves all-uppercase words
                    // unchanged.
                    request.City = CultureInfo.CurrentCulture.TextInfo.ToTitleCase (city.City.ToLower ());
                    request.State = city.State;
                    var unattended = await BELLERIA.Data.AddressService.Instance.CheckUnattendedEligibility(request);
                    // Eligibility is written only when the check succeeds, so a failed check keeps
                    // the previous value.
                    if (!unattended.HasErrors)
                    {
                        request.UnattendedEnabledZone = unattended.UnattendedDelivery;
                    }
                }
                return true;
            }
        }
		return false;
    }
    public static ValidationResult ValidateEmail(string email)
    {
        var validationResult = RequiredField(email);
        if (validationResult != null)
            return validationResult;

        if (!Regex.IsMatch(email, @"^[a-zA-Z0-9_.+-]+@[a-zA-Z0-9-]+\.[a-zA-Z0-9-.]+$"))
            return new ValidationResult("Incomplete e-mail address");

        return null;
    }

    public static ValidationResult ValidatePassword(string password)
    {
        var validationResult = RequiredField(password);
        if (validationResult != null)
            return validationResult;

        if (password.Length < 6)
            return new ValidationResult("Password must be at least 6 characters");

        return null;
    }

    public static ValidationResult ValidateZip(string zip)
    {
        var validationResult = RequiredField(zip);
        if (validationResult != null)
            return validationResult;

        // Digits are counted wherever they sit, so a value with exactly five digits among other
        // characters passes.
        if (zip.Count(c => char.IsDigit(c)) != 5)
            return new ValidationResult("Invalid zip code");

        return new ValidationResult();
    }

    public static ValidationResult ValidatePhone(string phone)
    {
        var validationResult = RequiredField(phone, "Required (Enter a U.S. phone number only)");
        if (validationResult != null)
            return validationResult;

        // Requires the exact form (ddd) ddd-dddd with a single space, so bare digits fail.
        if (!Regex.IsMatch(phone, @"^\(\d\d\d\) \d\d\d-\d\d\d\d$"))
            return new ValidationResult("Incomplete phone number (U.S. Only)");

        return null;
    }

    public static ValidationResult RequiredField(string value, string message = "Required")
    {
        if (String.IsNullOrEmpty(value))
        {
            return new ValidationResult(message);
        }
        return null;
    }

    public static ValidationResult ValidateCVV(string cvv)
    {
        // Accepts three or four digits only. There is no separate required check, so an empty
        // string fails here with the same message.
        string cvvRegex = "^\\d{3,4}$";
        Regex r = new Regex(cvvRegex);
        
        if (!r.IsMatch(cvv)) {
            return new ValidationResult("Invalid CVV code");
        }
        return null;
    }
}

public class ValidationResult
{
    public string ValidationMessage;
    public bool CauseReload;
    /// <summary>
    /// A result is valid when it has no message; CauseReload does not affect IsValid.
    /// </summary>
    public bool IsValid
    {
        get
        {
            return string.IsNullOrEmpty(ValidationMessage);
        }
    }

    public ValidationResult(string validationMessage = null)
    {
        ValidationMessage = validationMessage;
    }
}
}
