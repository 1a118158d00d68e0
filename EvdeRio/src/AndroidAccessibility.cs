using System;

[assembly: Xamarin.Forms.Dependency(typeof(EvdeRio.AndroidAccessibility))]
namespace EvdeRio
{
    using System;
    using Android.Content;
    using Android.Views.Accessibility;
    using Java.Lang;
    using Shared.Forms.Interfaces;

    public class AndroidAccessibility : IAccessibilityManager
    {
        public void sendAccessibility(string speakText)
        {
            var accessibilityManager = (AccessibilityManager)Android.App.Application.Context.GetSystemService(Context.AccessibilityService);
            //Check that accessibility speaker is enabled
            if (accessibilityManager.IsEnabled)
            {
                //Create an accessibility event
                var accessibilityEvent = AccessibilityEvent.Obtain();
                //Set announcement as event type
                accessibilityEvent.EventType = EventTypes.Announcement;
                //Add text to be announced
                accessibilityEvent.Text.Add(new Java.Lang.String(speakText));
                //Announce text
                accessibilityManager.SendAccessibilityEvent(accessibilityEvent);
            }
        }
    }
}
