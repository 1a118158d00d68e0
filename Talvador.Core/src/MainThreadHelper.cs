/*
 * Runs an action on the main thread using two hooks set by platform code; when
 * AlreadyOnMainThreadTest is unset, the action runs inline on the calling thread.
 */
using System;

namespace Talvador.Core
{
    public static class MainThreadHelper
    {
		public static Func<bool> AlreadyOnMainThreadTest;
		public static Action<Action> InvokeOnMainThreadHandler;

        public static void InvokeOnMainThreadIfRequired(Action action)
        {
            if (AlreadyOnMainThreadTest != null)
            {
                if (!AlreadyOnMainThreadTest())
                {
                    // InvokeOnMainThreadHandler must be set whenever the test is set and can
                    // report false.
                    InvokeOnMainThreadHandler(action);
                    return;
                }
            }

            action();
        }
    }
}
