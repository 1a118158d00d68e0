/*
 * Tells a host when a BaseFragment resumes or pauses, passing that fragment.
 */
namespace EvdeRio
{
    public interface IBaseFragment
    {
        void OnFragmentResumed(BaseFragment resumedFragment);
        void OnFragmentPaused(BaseFragment pausedFragment);
    }
}
