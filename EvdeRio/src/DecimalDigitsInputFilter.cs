// Input filter absent from the source, written from its caller (FDRTipSelectorFragment's custom tip): keeps a number to at most N whole digits and M decimals.
using System.Text.RegularExpressions;
using Android.Text;
using Java.Lang;

namespace EvdeRio
{
    public class DecimalDigitsInputFilter : Java.Lang.Object, IInputFilter
    {
        readonly Regex pattern;

        public DecimalDigitsInputFilter(int digitsBeforeDecimal, int digitsAfterDecimal)
        {
            pattern = new Regex("^[0-9]{0," + digitsBeforeDecimal + "}(\\.[0-9]{0," + digitsAfterDecimal + "})?$");
        }

        // null keeps the typed text; answering the replaced part of dest keeps the field as it was,
        // which also refuses a deletion.
        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            string current = dest?.ToString() ?? "";
            string typed = source?.ToString() ?? "";
            string result = current.Substring(0, dstart) + typed.Substring(start, end - start) + current.Substring(dend);
            return pattern.IsMatch(result) ? null : new Java.Lang.String(current.Substring(dstart, dend - dstart));
        }
    }
}
