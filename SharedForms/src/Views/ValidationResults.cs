/*
 * Holds one validation outcome, which counts as valid when its message is null or empty.
 */
namespace SharedForms.Views
{
    public class ValidationResults
    {
        public string ValidationMessage;
        public bool CauseReload;
        public ValidationResults(string validationMessage = null)
        {
            ValidationMessage = validationMessage;
        }
        public bool IsValid => string.IsNullOrEmpty(ValidationMessage);
    }
}
