/*
 * A Filter for the address suggestion adapter that does no filtering. PerformFiltering returns the
 * one FilterResults object created in the constructor, and PublishResults changes nothing, so the
 * rows come only from updateAddressList.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Talvador.Core;

namespace EvdeRio
{
    public class SuggestAddressFilter : Filter
    {

        private SuggestAddressAdapter currentAdapter;

        Filter.FilterResults fr;
        public SuggestAddressFilter(SuggestAddressAdapter adapter)
        {
            this.currentAdapter = adapter;
            this.fr = new Filter.FilterResults();
        }
        protected override Filter.FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
        {
            return this.fr;
        }
        protected override void PublishResults(Java.Lang.ICharSequence constraint, Filter.FilterResults results)
        {

        }
    }
}
