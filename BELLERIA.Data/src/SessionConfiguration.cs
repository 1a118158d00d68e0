/*
 * Holds the session settings received for the app. TipOptions expands TipRange into a sorted list
 * of tip choices.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BELLERIA.Data
{
    public class SessionConfiguration
    {
        public bool VerifyPaymentMethod;

        public bool EcouponEnabled;

        public bool SocialLoginEnabled;

        public bool MasterPassEnabled;

        public string ApiCodeVersion;

        public string StoreVersion;

        public string AdServerUrl;

        public bool AkamaiImageConvertorEnabled;

        public bool dcsenabled;

        public string MiddleTierUrl;

        public bool liveChatEnabled;

        public bool SelfCreditEnabled;

        public bool HpfEnabled;

        public bool VenmoEnabled;

        /// <summary>
        /// The value holds groups of "from,to,step" separated by ';'. An "x" stands for the max
        /// passed to TipOptions.
        /// </summary>
        public string TipRange = "0,10,0.5;10,x,1";

        static IEnumerable<double> DoubleRange(double from, double to, double step)
        {
            if (step <= 0)
            {
                // A zero step becomes 1 and a negative step is flipped. Both bounds are inclusive,
                // and a descending range counts down.
                step = step == 0 ? 1 : -step;
            }
            if (from <= to)
            {
                for (var si = from; si <= to; si += step)
                    yield return si;
            }
            else
            {
                for (var si = from; si >= to; si -= step)
                    yield return si;

            }
        }

        public List<double> TipOptions(double max)
        {
            var options = new SortedSet<double>();
            // Parts that cannot be parsed become 0. An "x" adds max to the set as soon as its
            // group is read, even when the group does not have three parts.
            var ranges = TipRange.Split(new []{ ';'}, StringSplitOptions.RemoveEmptyEntries).Select(range => range.Split(',').Select(s => { double d = 0; if (s.ToLower() == "x") { d = max;options.Add(max); } else { double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d); } return d; }).ToArray());

            foreach (var r in ranges)
            {
                // Groups that do not have exactly three parts add no range. For example, with max
                // 15 the default gives 0 to 10 in steps of 0.5, then 10 to 15; the set drops the
                // duplicates, leaving 26 values.
                if(r.Length == 3)
                    options.UnionWith(DoubleRange(r[0], r[1], r[2]));
            }
            return options.ToList();

        }
    }


}
