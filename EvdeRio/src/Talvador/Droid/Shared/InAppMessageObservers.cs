/*
 * Turns in-app message data from the Selligent SDK into a comma-separated list of message ids in
 * the "in_app_messages" preference, replacing the earlier value. One path is a lifecycle observer
 * that receives an array; the other is a retrieval callback that keeps one message per title. Each
 * list ends with a trailing comma.
 */
using Android.Content;
using AndroidX.Lifecycle;
using Com.Selligent.Sdk;
using System;
using Xamarin.Essentials;

namespace Talvador.Droid.Shared
{
    public class InAppMessageObserver : SMObserver, IObserver
    {
        public InAppMessageObserver(Context context) : base(context)
        {
        }

        public void OnChanged(Java.Lang.Object p0)
        {
            // The cast assumes the observed value is an array of SMInAppMessage objects; any other
            // element type throws at the cast below.
            var sMInAppMessages = (Java.Lang.Object[])p0;
            // The context is only checked for still being alive. Once it has been collected,
            // nothing is saved.
            if (_context.TryGetTarget(out var context) && sMInAppMessages != null)
            {
                var result = string.Empty;
                foreach (var item in sMInAppMessages)
                {
                    var sMInAppMessage = (SMInAppMessage)item;
                    result = result + sMInAppMessage.Id + ",";
                }
                Console.WriteLine(result);
                Preferences.Set("in_app_messages", result);
            }
        }
    }

    /// <summary>
    /// Derives from Java.Lang.Object so its subclasses can be handed to the Java SDK. The context
    /// is held weakly so a callback does not keep it alive.
    /// </summary>
    public class SMObserver : Java.Lang.Object
    {
        protected System.WeakReference<Context> _context;
        public SMObserver(Context context)
        {
            _context = new System.WeakReference<Context>(context);
        }
    }

    public class SMInAppMessageReturn : SMObserver, ISMInAppMessageReturn
    {
        public SMInAppMessageReturn(Context context) : base(context)
        {
        }

        public void Dispose()
        {
        }

        public void OnRetrieve(System.Collections.Generic.IList<SMInAppMessage> inAppMessageList)
        {
            if (_context.TryGetTarget(out var context) && inAppMessageList != null)
            {
                var result = string.Empty;
                var titleList = new System.Collections.Generic.List<string>();
                foreach (var item in inAppMessageList)
                {
                    // Only the first message with each title is kept. For example, (1,"A"),
                    // (2,"A"), (3,"B") saves "1,3,".
                    if (!titleList.Contains(item.Title))
                    {
                        titleList.Add(item.Title);
                        result = result + item.Id + ",";
                    }
                }
                Console.WriteLine(result);
                Preferences.Set("in_app_messages", result);
            }
        }
    }
}
