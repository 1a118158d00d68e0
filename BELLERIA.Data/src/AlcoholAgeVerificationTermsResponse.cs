/*
 * Carries the alcohol age verification disclaimer, read from the payload key "Alcohol Age
 * Verification", and defines HelpTopicText, a title, path and detail holder that raises
 * PropertyChanged only when a property really changes.
 */
using System;
using System.Runtime.Serialization;

using Talvador.Core;

namespace BELLERIA.Data
{
	[DataContract]
	public class AlcoholAgeVerificationTermsResponse : FdResponse
	{
        /// <summary>
        /// The member name contains spaces, so the payload key must match this exact text, not the
        /// property name.
        /// </summary>
        [DataMember(Name = "Alcohol Age Verification")]
        public HelpTopicText DisclaimerText { get; set; }
    }

	public class HelpTopicText : System.ComponentModel.INotifyPropertyChanged
    {
        private string title;
        public string Title
        {
            get { return title; }
            set
            {
                // With ordinal comparison, a change in case alone counts as new and fires the
                // event, while null to null is equal and returns early.
                if (string.Equals(title, value, StringComparison.Ordinal))
                {
                    return;
                }

                title = value;
                OnPropertyChanged(EventArgsCache.Title);
            }
        }

        private string path;
        public string Path
        {
            get { return path; }
            set
            {
                if (string.Equals(path, value, StringComparison.Ordinal))
                {
                    return;
                }

                path = value;
                OnPropertyChanged(EventArgsCache.Path);
            }
        }


        private string detail;
        public string Detail
        {
            get { return detail; }
            set
            {
                if (string.Equals(detail, value, StringComparison.Ordinal))
                {
                    return;
                }

                detail = value;
                OnPropertyChanged(EventArgsCache.Detail);
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs eventArgs)
        {
            // Copying the delegate first means a handler removed on another thread after the null
            // check can't cause a NullReferenceException.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, eventArgs);
        }
    }
}
