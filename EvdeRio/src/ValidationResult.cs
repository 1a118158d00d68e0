/*
 * Carries an optional message, and a result counts as valid exactly when that message is null or
 * empty. A result built without an argument is therefore valid.
 */
namespace EvdeRio
{
    public class ValidationResult
    {
        public string ValidationMessage;
        public bool CauseReload;

        public ValidationResult(string validationMessage = null)
        {
            ValidationMessage = validationMessage;
        }

        public bool IsValid
        {
            get { return string.IsNullOrEmpty(ValidationMessage); }
        }
    }
}
