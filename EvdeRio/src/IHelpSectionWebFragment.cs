/*
 * Tells a host when a help web fragment attaches or detaches, passing that fragment.
 */
using AndroidX.Fragment.App;

namespace EvdeRio
{
    public interface IHelpSectionWebFragment
    {
        void OnWebFragmentAttached(Fragment fragment);

        void OnWebFragmentDetached(Fragment fragment);
    }
}
