/*
 * Tags Selligent events, with separate parameterless calls for login, logout and registration.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public interface ISelligentProvider
    {
        void TagEvent(string eventName, Dictionary<string, string> paramData = null);
        void TagLoginEvent();
        void TagLogoutEvent();
        void TagRegistrationEvent();
    }
}
