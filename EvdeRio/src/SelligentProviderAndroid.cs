/*
 * Sends app analytics events to the Selligent SDK through SMManager.Instance, either as generic
 * events with string parameters or as login, logout and registration events tagged with the
 * current account user name.
 */
using Xamarin.Forms;
using EvdeRio;
using BELLERIA.Data;
using Xamarin.Forms.Platform.Android;
using System.Collections.Generic;
using Com.Selligent.Sdk;
using Java.Util;

namespace EvdeRio
{
    public class SelligentProviderAndroid : ISelligentProvider
    {
        public void TagEvent(string eventName, Dictionary<string, string> paramData = null)
        {
            // Copied into a fresh dictionary so a null paramData yields an empty map; duplicate
            // keys cannot occur when copying from a Dictionary.
            Dictionary<string, string> param = new Dictionary<string, string>();
            if (paramData != null)
            {
                foreach (var itr in paramData)
                {
                    param.Add(itr.Key, itr.Value);
                }
            }
            // The SDK takes a Java Hashtable, so the parameters are wrapped before the event is
            // built.
            SMEvent smEvent = new SMEvent(new Hashtable(param), null);
            SMManager.Instance.SendSMEvent(smEvent);
        }

        public void TagLoginEvent()
        {
            // The user name is read at call time, so call this after login completes;
            // TagLogoutEvent likewise needs it before the account is cleared.
            SMEvent smEvent = new SMEventUserLogin(AccountService.Instance.CurrentUserName, null, null);
            SMManager.Instance.SendSMEvent(smEvent);
        }

        public void TagLogoutEvent()
        {
            SMEvent smEvent = new SMEventUserLogout(AccountService.Instance.CurrentUserName, null, null);
            SMManager.Instance.SendSMEvent(smEvent);
        }

        public void TagRegistrationEvent()
        {
            SMEvent smEvent = new SMEventUserRegister(AccountService.Instance.CurrentUserName, null, null);
            SMManager.Instance.SendSMEvent(smEvent);
        }
    }
}
