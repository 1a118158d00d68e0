/*
 * Runs once a Handler fires it: it cancels any further pending posts of itself on that same
 * handler, then asks the held address-locator fragment to hide.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Talvador.Core;

namespace EvdeRio
{
    internal class AddressLocatorHideRunnable : Java.Lang.Object, Java.Lang.IRunnable
    {
        private readonly AddressLocatorModuleFragment fragToInvokeHideOn;
        private readonly Handler handlerInstance;

        public AddressLocatorHideRunnable(Handler handler, AddressLocatorModuleFragment frag)
        {
            fragToInvokeHideOn = frag;
            handlerInstance = handler;
        }

        public void Run()
        {
            Console.WriteLine("AddressLocatorHideRunnable called");
            // Clears queued repeats of this runnable, so posting it more than once still leads to
            // a single hide request.
            handlerInstance.RemoveCallbacks(this);
            fragToInvokeHideOn.InvokeHideRequested();
        }
    }
}
