/*
 * Builds, once at construction, a fixed list of three title and detail rows: app version with
 * build, device name and OS version, all read from Xamarin.Essentials. AboutAppItems raises
 * PropertyChanged only when a different list instance is assigned, because List equality compares
 * references, not contents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Essentials;

namespace SharedForms.ViewModels
{
    public class AboutAppViewModel : INotifyPropertyChanged
    {
        private List<AboutAppItem> _aboutAppItems;
        public List<AboutAppItem> AboutAppItems
        {
            get => _aboutAppItems;
            set
            {
                if (Equals(_aboutAppItems, value))
                    return;

                _aboutAppItems = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(AboutAppItems)));
            }
        }

        public AboutAppViewModel()
        {
            string model = DeviceInfo.Name;
            // Version and build are joined with no space between them; for example, 2.1 and 45
            // give 2.1(45).
            string version = AppInfo.VersionString + "(" + AppInfo.BuildString + ")";
            string androidVersion = DeviceInfo.VersionString;

            AboutAppItems = new List<AboutAppItem>
            {
                new AboutAppItem("App Version", version),
                new AboutAppItem("Android Device", model),
                new AboutAppItem("Android Version", androidVersion)
            };
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, eventArgs);
        }
    }
}
