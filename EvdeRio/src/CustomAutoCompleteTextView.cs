/*
 * An AutoCompleteTextView whose only change is that any amount of typed text, including none, is
 * treated as enough to start filtering and open the drop-down.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace EvdeRio
{
    /// <summary>
    /// Custom AutoComplete text view to always show drop down.
    /// Solves problem with disabled filtering.
    /// </summary>
    [Register("fd.droid.shared.CustomAutoCompleteTextView")]
    public class CustomAutoCompleteTextView : AutoCompleteTextView
    {
        #region Constructors

        /// <summary>
        /// Both shorter constructors chain to the three-argument one and pass 0 as the default
        /// style.
        /// </summary>
        public CustomAutoCompleteTextView(Context c) : this(c, null, default(int))
        {
        }

        public CustomAutoCompleteTextView(Context c, IAttributeSet attrs) : this(c, attrs, default(int))
        {
        }

        public CustomAutoCompleteTextView(Context c, IAttributeSet attrs, int style) : base(c, attrs, style)
        {
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Skips the usual comparison of the text length against the threshold.
        /// </summary>
        public override bool EnoughToFilter()
        {
            return true;
        }

        #endregion
    }
}
