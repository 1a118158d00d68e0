/*
 * A product variation: its labels, its options and the option the user selected. The option list
 * starts empty.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public class Variation
    {
        public string VariationName { get; set; }
        public bool Optional { get; set; }
        public string VariationDescription { get; set; }
        public string VariationUnderLabel { get; set; }
        public bool IsBundle { get; set; }
        public List<VariationOption> VariationOptions{ get; set; } = new List<VariationOption>();
        public VariationOption SelectedOption;
        public bool IsSingleOption;
    }
}
