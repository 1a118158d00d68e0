/*
 * Holds a title and content and raises PropertyChanged through the shared arguments when either
 * one changes.
 */
using System;
using System.ComponentModel;

namespace BELLERIA.Data
{
    public class HelpItem: INotifyPropertyChanged
    {
        string title;

        public string Title { get => title;
            set
            {
                // The comparison ignores case, so changing 'Faq' to 'FAQ' keeps the old text and
                // raises nothing. Null equals null, so assigning null again does nothing.
                if (string.Equals(title, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                title = value;
                OnPropertyChanged(EventArgsCache.Title);
            }
        }

        string content;

        public string Content
        {
            get => content;
            set
            {
                if (string.Equals(content, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                content = value;
                OnPropertyChanged(EventArgsCache.Content);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// The constructor assigns through the setters. No handler can be attached yet, so no event
        /// reaches anyone during construction.
        /// </summary>
        public HelpItem(string title, string content)
        {
            // Set Data members
            Title = title;
            Content = content;
        }
    }
}
