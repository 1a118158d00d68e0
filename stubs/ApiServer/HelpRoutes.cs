// Stand-in for the shop's mobile API server, which can't be had here: help topics and texts from the catalog, contact us (its subjects, the caller's orders, the message sent).
using BELLERIA.Data;

namespace ApiServer
{
	public static class HelpRoutes
	{
		// Numbered from 0: the app sends the subject's place in the list it shows (keys in order).
		static readonly Dictionary<int, string> Subjects = new Dictionary<int, string>
		{
			{ 0, "A problem with my order" }, { 1, "Delivery" }, { 2, "Payment and billing" }, { 3, "My account" }, { 4, "Product feedback" }, { 5, "Something else" },
		};

		public static void Map(Api api)
		{
			api.On<HelpTopicsRequest>(call =>
			{
				var help = call.Catalog.Help ?? new HelpData();
				var faq = new HelpTopicSection
				{
					Title = "FAQ",
					Path = "faq",
					Entries = help.Topics.Select(t => new HelpTopicSubSection
					{
						Title = t.Title,
						Path = t.Path,
						Entries = t.Entries.Select(e => new HelpTopicText { Title = e.Title, Detail = e.Text }).ToList(),
					}).ToList(),
				};
				var legal = new HelpTopicSection
				{
					Title = "Legal",
					Path = "legal",
					Entries = new List<HelpTopicSubSection>(),
					CustomerAgreementText = Text(call, "termsOfUse", "Customer Agreement"),
					PrivacyPolicyText = Text(call, "privacyPolicy", "Privacy Policy"),
					PlatformTermsofUseText = Text(call, "platformTermsOfUse", "Platform Terms of Use"),
					SecurityText = Text(call, "security", "Security"),
					FreshnessGuaranteeText = Text(call, "freshnessGuarantee", "Freshness Guarantee"),
					DeliveryPass = Text(call, "deliveryPassTerms", "DeliveryPass Terms and Conditions"),
				};
				return new HelpTopicsResponse { HelpTopics = new List<HelpTopicSection> { faq, legal } };
			});

			api.On<SmsTermsOfUseRequest>(call => Answer(call, "smsTermsOfUse", "SMS Terms Of Use", text => new SmsTermsOfUseResponse { DisclaimerText = text }));
			api.On<RegisterTermsOfUseRequest>(call => Answer(call, "termsOfUse", "Customer Agreement", text => new RegisterTermsOfUseResponse { DisclaimerText = text }));
			api.On<AlcoholAgeVerificationTermsRequest>(call => Answer(call, "alcoholAgeVerification", "Alcohol Age Verification", text => new AlcoholAgeVerificationTermsResponse { DisclaimerText = text }));
			api.On<AlcoholRestrictionsInfoRequest>(call => Answer(call, "alcoholRestrictions", "Alcohol Restrictions", text => new AlcoholRestrictionsInfoResponse { DisclaimerText = text }));
			api.On<BackUpDeliveryAuthorizationRequest>(call => Answer(call, "backupDeliveryAuthorization", "Backup Delivery Authorization", text => new BackUpDeliveryAuthorizationResponse { BackupText = text }));
			api.On<FoodSafetyInfoRequest>(call => Answer(call, "foodSafety", "Food Safety", text => new FoodSafetyInfoResponse
			{
				HelpTopics = new List<HelpTopicSubSection> { new HelpTopicSubSection { Title = text.Title, Path = text.Path, Entries = new List<HelpTopicText> { text } } },
			}));
			api.On<AboutUsFdxRequest>(call => Answer(call, "aboutUs", "About Us", text => new AboutUsFdxResponse
			{
				HelpTopics = new List<HelpTopicTextSubSection> { new HelpTopicTextSubSection { Title = text.Title, Path = text.Path, Entries = new List<string> { text.Detail } } },
			}));

			api.On<ContactUsGetOptionsRequest>(call => new ContactUsGetOptionsResponse
			{
				Subjects = Subjects,
				PreviousOrders = (call.User?.Orders ?? new List<PlacedOrder>()).OrderByDescending(o => o.PlacedAt)
					.Select(o => new Dictionary<string, string> { { o.Id.ToString(), "#" + o.Id + ", " + TimeslotRoutes.Wall(o.Slot.Start).ToString("MM/dd/yyyy") } }).ToList(),
			});

			api.On<ContactUsSendRequest>(call =>
			{
				var r = call.Request;
				var errors = new Dictionary<string, string>();
				if (!Subjects.ContainsKey(r.Subject))
					errors["subject"] = "Please choose a subject.";
				if (string.IsNullOrWhiteSpace(r.Message))
					errors["message"] = "Please write your message.";
				else if (r.Message.Length > 2000)
					errors["message"] = "Please keep your message under 2000 characters.";
				var email = call.User?.Email ?? r.Email?.Trim();
				if (string.IsNullOrEmpty(email) || !email.Contains('@'))
					errors["email"] = "Please enter your email address so we can answer.";
				if (!string.IsNullOrEmpty(r.OrderId) && (call.User == null || !call.User.Orders.Any(o => o.Id.ToString() == r.OrderId)))
					errors["orderId"] = "Please choose one of your orders.";
				if (errors.Count > 0)
					return new FdResponse { Status = ResponseStatus.ERROR, Errors = errors };
				var message = new ContactMessage { Subject = Subjects[r.Subject], OrderId = r.OrderId, Message = r.Message.Trim(), Email = email, Phone = r.HomePhone, Date = call.State.Now };
				if (call.User != null)
					call.User.Messages.Add(message);
				else
					call.State.Messages.Add(message);
				return new FdResponse();
			});
		}

		static HelpTopicText Text<T>(Call<T> call, string key, string title)
		{
			var texts = call.Catalog.Help?.Texts;
			return texts != null && texts.TryGetValue(key, out var detail) ? new HelpTopicText { Title = title, Path = key, Detail = detail } : null;
		}

		static FdResponse Answer<T, TResponse>(Call<T> call, string key, string title, Func<HelpTopicText, TResponse> response) where TResponse : FdResponse, new()
		{
			var text = Text(call, key, title);
			return text == null ? Api.Error<TResponse>("ERR_NOT_FOUND", title + " is not available.") : response(text);
		}
	}
}
