/*
 * Models the help topics list, where the response holds sections that each have a title, a path,
 * sub-entries and several legal text blocks keyed by their display names in the payload. Every
 * property setter stores the new value and raises PropertyChanged only when it differs, using
 * ordinal comparison for strings and object.Equals for lists and text blocks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Talvador.Core;

namespace BELLERIA.Data
{
	/// <summary>
	/// HelpTopics is a public field, not a property, and carries no serialization attributes.
	/// </summary>
	public class HelpTopicsResponse : FdResponse
	{
        public List<HelpTopicSection> HelpTopics;
    }

    /// <summary>
    /// Under DataContract, only members marked DataMember are serialized, under the names given.
    /// </summary>
    [DataContract]
    public class HelpTopicSection : System.ComponentModel.INotifyPropertyChanged
    {
        private string title;
        /// <summary>
        /// Lower-case member names map to lower-case payload keys, unlike the spaced names of the
        /// text blocks below.
        /// </summary>
        [DataMember(Name = "title")]
        public string Title
        {
            get { return title; }
            set
            {
                if (string.Equals(title, value, StringComparison.Ordinal))
                {
                    return;
                }

                title = value;
                OnPropertyChanged(EventArgsCache.Title);
            }
        }

        private string path;
        [DataMember(Name = "path")]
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

        private List<HelpTopicSubSection> entries;
        [DataMember(Name = "entries")]
        public List<HelpTopicSubSection> Entries
        {
            get { return entries; }
            set
            {
                // List<T> does not override Equals, so this is a reference check. Assigning a new
                // list with the same items still notifies, while editing the current list in place
                // raises nothing.
                if (object.Equals(entries, value))
                {
                    return;
                }

                entries = value;
                OnPropertyChanged(EventArgsCache.Entries);
            }
        }

        private HelpTopicText freshnessGuaranteeText;
        /// <summary>
        /// Each text block is keyed by a spaced display name, so the payload must use that exact
        /// text.
        /// </summary>
        [DataMember(Name = "Freshness Guarantee")]
        public HelpTopicText FreshnessGuaranteeText
        {
            get { return freshnessGuaranteeText; }
            set
            {
                // HelpTopicText does not override Equals, so only assigning the same instance is
                // skipped.
                if (object.Equals(freshnessGuaranteeText, value))
                {
                    return;
                }

                freshnessGuaranteeText = value;
                OnPropertyChanged(EventArgsCache.FreshnessGuaranteeText);
            }
        }

        private HelpTopicText customerAgreementText;
        [DataMember(Name = "Customer Agreement")]
        public HelpTopicText CustomerAgreementText
        {
            get { return customerAgreementText; }
            set
            {
                if (object.Equals(customerAgreementText, value))
                {
                    return;
                }

                customerAgreementText = value;
                OnPropertyChanged(EventArgsCache.CustomerAgreementText);
            }
        }

        private HelpTopicText privacyPolicyText;
        [DataMember(Name = "Privacy Policy")]
        public HelpTopicText PrivacyPolicyText
        {
            get { return privacyPolicyText; }
            set
            {
                if (object.Equals(privacyPolicyText, value))
                {
                    return;
                }

                privacyPolicyText = value;
                OnPropertyChanged(EventArgsCache.PrivacyPolicyText);
            }
        }

        private HelpTopicText platformTermsofUseText;
        [DataMember(Name = "Platform Terms of Use")]
        public HelpTopicText PlatformTermsofUseText
        {
            get { return platformTermsofUseText; }
            set
            {
                if (object.Equals(platformTermsofUseText, value))
                {
                    return;
                }

                platformTermsofUseText = value;
                OnPropertyChanged(EventArgsCache.PlatformTermsofUseText);
            }
        }

        private HelpTopicText securityText;
        [DataMember(Name = "Security")]
        public HelpTopicText SecurityText
        {
            get { return securityText; }
            set
            {
                if (object.Equals(securityText, value))
                {
                    return;
                }

                securityText = value;
                OnPropertyChanged(EventArgsCache.SecurityText);
            }
        }

        private HelpTopicText deliveryPass;
        [DataMember(Name = "DeliveryPass Terms and Conditions")]
        public HelpTopicText DeliveryPass
        {
            get { return deliveryPass; }
            set
            {
                if (object.Equals(deliveryPass, value))
                {
                    return;
                }

                deliveryPass = value;
                OnPropertyChanged(EventArgsCache.DeliveryPass);
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs eventArgs)
        {
            // The local copy guards against the last handler unsubscribing between the check and
            // the call.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, eventArgs);
        }
    }
}
