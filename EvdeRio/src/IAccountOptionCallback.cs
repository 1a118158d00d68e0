/*
 * Callback through which account screens report a chosen fragment with its titles, or a help
 * topic; OnHelpTopicSelected has one overload each for sections, subsections and text topics.
 */
using AndroidX.Fragment.App;

using BELLERIA.Data;

namespace EvdeRio
{
    public interface IAccountOptionCallback
    {
        void OnFragmentSelected(string title, string innerTitle, Fragment fragment);

        void OnHelpTopicSelected(HelpTopicSection section);

        void OnHelpTopicSelected(HelpTopicSubSection section);

        void OnHelpTopicSelected(HelpTopicText textTopic);        
    }
}
