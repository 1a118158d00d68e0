/*
 * Pairs a display name with the fragment shown for it.
 */
using AndroidX.Fragment.App;

namespace EvdeRio
{
    public struct PagerItem
    {
        public string name { get; set; }
        public Fragment fragment;
    }
}
