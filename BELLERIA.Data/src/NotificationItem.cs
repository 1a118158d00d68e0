/*
 * Holds a title, a description and an on/off switch, raising PropertyChanged through the shared
 * arguments only when a value actually changes.
 */
using System;
using System.ComponentModel;

namespace BELLERIA.Data
{
    public class NotificationItem: INotifyPropertyChanged
    {
        string title;
        string detail;
        /// <summary>
        /// This backs SwitchValue. The description's field is named detail, while its property and
        /// event name are Desc.
        /// </summary>
        bool switch_value;

        public string Title { get => title;
            set
            {
                if (string.Equals(title, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                title = value;
                OnPropertyChanged(EventArgsCache.Title);
            }
        }

        public string Desc
        {
            get => detail;
            set
            {
                // Like Title, this ignores case: changing 'On' to 'ON' keeps the old text and
                // raises nothing.
                if (string.Equals(detail, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                detail = value;
                OnPropertyChanged(EventArgsCache.Desc);
            }
        }

        public bool SwitchValue
        {
            get => switch_value;
            set
            {
                // This uses plain equality, so setting the same bool repeatedly raises no further
                // events after the first change.
                if (switch_value == value)
                {
                    return;
                }

                switch_value = value;
                OnPropertyChanged(EventArgsCache.SwitchValue);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// The setters run before any handler is attached. With switch_bool false, SwitchValue
        /// already holds its default, so its setter returns early.
        /// </summary>
        public NotificationItem(string title, string detail, bool switch_bool)
        {
            // Set Data members
            Title = title;
            Desc = detail;
            SwitchValue = switch_bool;
        }
    }
}
