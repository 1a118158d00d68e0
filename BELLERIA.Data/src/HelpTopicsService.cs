/*
 * Loads help and legal texts from the server and supplies bindable subsection types for showing
 * them. Each text getter sends a request through FdApiClient.Instance. When the expected text is
 * missing, it returns a placeholder whose Detail is CouldNotLoadText rather than null. The general
 * help sections are fetched once and cached in a static field shared by all instances. The
 * freshness, delivery pass, agreement, terms, privacy, security and FAQ getters all search that
 * cached list. The food safety and about-us lookups return their first subsection or null.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;
using Talvador.Core;
using System.ComponentModel;

namespace BELLERIA.Data
{
	/// <summary>
	/// A bindable subsection whose setters raise PropertyChanged only when the value changes. Title
	/// and Path are compared under invariant-culture rules, and Entries is compared by reference.
	/// </summary>
	public class HelpTopicSubSection : INotifyPropertyChanged
	{
		private string title;
		public string Title
		{
			get { return title; }
			set
			{
				if (string.Equals(title, value, StringComparison.InvariantCulture))
					return;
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
				if (string.Equals(path, value, StringComparison.InvariantCulture))
					return;
				path = value;
				OnPropertyChanged(EventArgsCache.Path);
			}
		}

		private List<HelpTopicText> entries;
		public List<HelpTopicText> Entries
		{
			get { return entries; }
			set
			{
				// Static object.Equals compares the list references, so assigning a different list
				// with the same items still counts as a change and raises the event.
				if (Equals(entries, value))
					return;
				entries = value;
				OnPropertyChanged(EventArgsCache.Entries);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
		{
			// The delegate is copied first, so a handler that unsubscribes between the null check
			// and the call can't cause a call on null.
			var handler = PropertyChanged;
			if (handler != null) handler(this, eventArgs);
		}
	}

    /// <summary>
    /// Uses the same change-notifying pattern as HelpTopicSubSection, but Entries holds plain
    /// strings instead of HelpTopicText items.
    /// </summary>
    public class HelpTopicTextSubSection : INotifyPropertyChanged
	{
        private string title;
		public string Title
		{
            get { return title; }
			set
			{
                if (string.Equals(title, value, StringComparison.InvariantCulture))
					return;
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
                if (string.Equals(path, value, StringComparison.InvariantCulture))
					return;
                path = value;
				OnPropertyChanged(EventArgsCache.Path);
			}
		}

        private List<string> entries;
        public List<string> Entries
		{
            get { return entries; }
			set
			{
                if (Equals(entries, value))
					return;
                entries = value;
				OnPropertyChanged(EventArgsCache.Entries);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
		{
			var handler = PropertyChanged;
			if (handler != null) handler(this, eventArgs);
		}
	}
	public class HelpTopicsService
	{
		/// <summary>
		/// A shared instance; the help-section cache is static, so every instance sees the same
		/// cache anyway.
		/// </summary>
		public static readonly HelpTopicsService Instance = new HelpTopicsService();

		/// <summary>
		/// Stays null until a response with HelpTopics arrives, so a failed load is retried on the
		/// next call. Calls made before the first fetch finishes each send their own request, and
		/// the last result to arrive is the one stored.
		/// </summary>
		private static List<HelpTopicSection> _helpSections;
		/// <summary>
		/// This text goes into Detail, or into Title for the FAQ section, of the placeholders
		/// returned when content is missing.
		/// </summary>
		public static string CouldNotLoadText = "Could not load, please try again.";

		public async Task<HelpTopicText> GetSmsTermsOfUse()
		{
			// The SMS terms come as DisclaimerText on the response; if that is null, a placeholder
			// is returned instead.
			var response = await FdApiClient.Instance.GetResponse<SmsTermsOfUseResponse>(new SmsTermsOfUseRequest());
			var text = response.DisclaimerText;
			if (text == null)
			{
				text = new HelpTopicText();
				text.Detail = CouldNotLoadText;
			}
			return text;
		}

        /// <summary>
        /// Follows the same fallback as the other getters, but reads BackupText, which the response
        /// maps from the member name with spaces.
        /// </summary>
        public async Task<HelpTopicText> GetBackUpDeliveryAuthorization()
        {
            var response = await FdApiClient.Instance.GetResponse<BackUpDeliveryAuthorizationResponse>(new BackUpDeliveryAuthorizationRequest());
            var text = response.BackupText;
            if (text == null)
            {
                text = new HelpTopicText();
                text.Detail = CouldNotLoadText;
            }
            return text;
        }

		/// <summary>
		/// Same request-then-fallback shape as the SMS terms getter, using the registration terms
		/// endpoint.
		/// </summary>
		public async Task<HelpTopicText> GetRegisterTermsOfUse()
		{
			var response = await FdApiClient.Instance.GetResponse<RegisterTermsOfUseResponse>(new RegisterTermsOfUseRequest());
			var text = response.DisclaimerText;
			if (text == null)
			{
				text = new HelpTopicText();
				text.Detail = CouldNotLoadText;
			}
			return text;
		}

		/// <summary>
		/// Same fallback shape, using the alcohol age verification terms endpoint.
		/// </summary>
		public async Task<HelpTopicText> GetAlcoholAgeVerificationTerms()
		{
			var response = await FdApiClient.Instance.GetResponse<AlcoholAgeVerificationTermsResponse>(new AlcoholAgeVerificationTermsRequest());
			var text = response.DisclaimerText;
			if (text == null)
			{
				text = new HelpTopicText();
				text.Detail = CouldNotLoadText;
			}
			return text;
		}

		/// <summary>
		/// Same fallback shape, using the alcohol restrictions endpoint.
		/// </summary>
		public async Task<HelpTopicText> GetAlcoholRestrictionInfo()
		{
			var response = await FdApiClient.Instance.GetResponse<AlcoholRestrictionsInfoResponse>(new AlcoholRestrictionsInfoRequest());
			var text = response.DisclaimerText;
			if (text == null)
			{
				text = new HelpTopicText();
				text.Detail = CouldNotLoadText;
			}
			return text;
		}

		/// <summary>
		/// Returns the cached sections, fetching them on first use. When nothing has loaded, a new
		/// empty list is returned but not cached, so callers can search it safely and a later call
		/// tries again.
		/// </summary>
		public async Task<List<HelpTopicSection>> GetHelpTopicSections()
		{
			if (_helpSections == null)
			{
				var response = await FdApiClient.Instance.GetResponse<HelpTopicsResponse>(new HelpTopicsRequest());
				_helpSections = response.HelpTopics;
			}
            return _helpSections ?? new List<HelpTopicSection>();
		}

		public async Task<HelpTopicText> GetFreshnessGuaranteeInfo()
		{
			var sections = await GetHelpTopicSections();

			// Find returns the first section, in server order, whose freshness text is non-null,
			// and ?. covers the no-match case. For example, with sections [A without the text, B
			// with it], B's text is returned.
			var text = sections.Find(s => s.FreshnessGuaranteeText != null)?.FreshnessGuaranteeText;
			if (text == null)
			{
				text = new HelpTopicText();
				text.Detail = CouldNotLoadText;
			}
			return text;
		}

		public async Task<HelpTopicText> GetDeliveryPassTerms()
		{
			var sections = await GetHelpTopicSections();

			// Same first-match search, for the delivery pass terms.
			var text = sections.Find(s => s.DeliveryPass != null)?.DeliveryPass;
			if (text == null)
			{
				text = new HelpTopicText();
				text.Detail = CouldNotLoadText;
			}
			return text;
		}

		public async Task<HelpTopicText> GetCustomerAgreementInfo()
		{
			var sections = await GetHelpTopicSections();

			// Same first-match search, for the customer agreement text.
			var text = sections.Find(s => s.CustomerAgreementText != null)?.CustomerAgreementText;
			if (text == null)
			{
				text = new HelpTopicText();
				text.Detail = CouldNotLoadText;
			}
			return text;
		}

		public async Task<HelpTopicText> GetPlatformTermsofUseInfo()
		{
			var sections = await GetHelpTopicSections();

			// Same first-match search, for the platform terms of use text.
			var text = sections.Find(s => s.PlatformTermsofUseText != null)?.PlatformTermsofUseText;
			if (text == null)
			{
				text = new HelpTopicText();
				text.Detail = CouldNotLoadText;
			}
			return text;
		}

		public async Task<HelpTopicText> GetPrivacyPolicyInfo()
		{
			var sections = await GetHelpTopicSections();

			// Same first-match search, for the privacy policy text.
			var text = sections.Find(s => s.PrivacyPolicyText != null)?.PrivacyPolicyText;
			if (text == null)
			{
				text = new HelpTopicText();
				text.Detail = CouldNotLoadText;
			}
			return text;
		}

		public async Task<HelpTopicText> GetSecurityInfo()
		{
			var sections = await GetHelpTopicSections();

			// Same first-match search, for the security text.
			var text = sections.Find(s => s.SecurityText != null)?.SecurityText;
			if (text == null)
			{
				text = new HelpTopicText();
				text.Detail = CouldNotLoadText;
			}
			return text;
		}

		public async Task<HelpTopicSection> GetFAQSectionInfo()
		{
			var sections = await GetHelpTopicSections();

			// The match on Path is exact and case-sensitive against "faq". With no match, a
			// placeholder section is returned whose title is the error text and whose Entries is
			// an empty list, so callers can iterate Entries without a null check.
			var section = sections.Find(s => s.Path == "faq");
			if (section == null) {
				section = new HelpTopicSection ();
				section.Title = CouldNotLoadText;
				section.Entries = new List<HelpTopicSubSection> ();
			}
			return section;
		}

        public async Task<HelpTopicSubSection> GetFoodSafetySectionInfo()
        {
            var response = await FdApiClient.Instance.GetResponse<FoodSafetyInfoResponse>(new FoodSafetyInfoRequest());

            // Only the first subsection is used. A null response, a null list or an empty list
            // gives null here, not the placeholder the other getters return.
            if (response != null && response.HelpTopics != null && response.HelpTopics.Count > 0)
            {
                var subsection = response.HelpTopics[0];
                return subsection;
            }

            return null;
        }
        public async Task<HelpTopicTextSubSection> GetAboutUsFdxSectionInfo()
        {
            var response = await FdApiClient.Instance.GetResponse<AboutUsFdxResponse> (new AboutUsFdxRequest ());

            // Same first-subsection-or-null rule as the food safety lookup.
            if (response != null && response.HelpTopics != null && response.HelpTopics.Count > 0)
            {
                var subsection = response.HelpTopics [0];
                return subsection;
            }

            return null;
        }
	}
}
