/*
 * Fills a collapsible product-detail section: the tap handler flips the visibility of DetailLayout
 * under a header, and SetDescription picks the content by matching the title string and appends
 * the matching views to DetailLayout. Description text can carry an anchor whose href holds
 * "javascript:pop"; RetrieveJavascriptPopLink cuts that anchor out, and the pieces become a
 * tappable underlined label that opens a popup web view. The alcohol section takes its own path,
 * building one label row per non-empty wine field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BELLERIA.Data;
using Rg.Plugins.Popup.Services;
using Talvador.Core;
using FFImageLoading.Transformations;

namespace SharedForms.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ExpandableView : ContentView
	{
		private string title;

		public string Title {
			get => title;
			set {
				// Ordinal comparison means a case-only change still counts as new, and an
				// unchanged value raises no property-changed notification.
				if (string.Equals(title, value, StringComparison.Ordinal))
					return;

				title = value;
				OnPropertyChanged();
			}
		}

		public ExpandableView ()
		{
			// The named elements from the XAML exist only after InitializeComponent, so the
			// Clicked handler must be attached after it.
			InitializeComponent ();

			ExpandCollapseButton.Clicked += OnExpandCollapseButtonClicked;
		}

		// Shows or hides the detail under the header; the button shows a minus while it is open.
		void OnExpandCollapseButtonClicked(object sender, EventArgs e)
		{
			DetailLayout.IsVisible = !DetailLayout.IsVisible;
			ExpandCollapseButton.Source = DetailLayout.IsVisible ? "IconMinusGray" : "IconPlusGray";
		}

		/// <summary>
		/// Each call appends to DetailLayout without clearing it, so calling it twice shows the
		/// content twice; the title must exactly and case-sensitively match a known section, and
		/// any other title adds an empty HTML label.
		/// </summary>
		public void SetDescription(string title, ProductDetail productDetail)
		{
			Title = title;
			HeaderTitleLabel.Text = Title;

			HtmlFormattedLabel html = new HtmlFormattedLabel();
			html.FontSize = 12;
			html.TextColor = Color.Black;
			html.Margin = new Thickness(10, 0, 10, 20);
			html.TextType = TextType.Html;

			var linkTextLabel = new Label();
			var webView = new WebViewFitContent();
			var webViewNutrition = new WebViewNutrition();
			webViewNutrition.FontSize = 12;
			webViewNutrition.HeightRequest = 600;

			string stuff = "";
			if (title == "NUTRITION")
			{
				// A nutrition panel URL takes precedence; without one, the Nutrition string is
				// rendered as inline HTML in the same fixed-height (600) web view.
				if (productDetail.FoodNutritionPanelUrl != null)
				{					
					webViewNutrition.Source = productDetail.FoodNutritionPanelUrl;
					webViewNutrition.IsVisible = true;
					html.IsVisible = false;
				}
				else {
					webViewNutrition.Source = new HtmlWebViewSource() { Html = productDetail.Nutrition };
					webViewNutrition.IsVisible = true;
					html.IsVisible = false;

				}
			}
			else if (title == "DESCRIPTION")
			{
				var popupLink = RetrieveJavascriptPopLink(productDetail.Description);
				// When no pop-up link is found, or parsing failed and null came back, the raw
				// description is shown unchanged.
				if (popupLink != null)
				{
					linkTextLabel.TextDecorations = TextDecorations.Underline;
					linkTextLabel.FontSize = 14;
					linkTextLabel.Text = popupLink["LinkString"];
					var tapGestureRecognizer = new TapGestureRecognizer();
					tapGestureRecognizer.NumberOfTapsRequired = 1;
					// The link address captured here already includes the site prefix added by
					// RetrieveJavascriptPopLink.
					tapGestureRecognizer.Tapped += async (sender, e) => { await PopupNavigation.Instance.PushAsync(new WebViewWithHeader() { WebViewHeader = "Care Instructions", BaseURL = popupLink["LinkAddress"] }, true); };
					linkTextLabel.GestureRecognizers.Add(tapGestureRecognizer);
					stuff = popupLink["DescWithoutLink"].Trim();
				}
				else
				{
					stuff = productDetail.Description;
				}
			}
			else if (title == "ALLERGENS")
			{
				stuff = productDetail.AllegernsDisplayString;
			}
			else if (title == "INGREDIENTS")
			{
				stuff = productDetail.Ingredients;
			}
			else if (title == "PREPARATION INSTRUCTIONS")
			{
				stuff = productDetail.HeatingInstructions;
			}
			else if (title == "ALCOHOL INFORMATION")
			{
				// Alcohol data adds its own rows and returns early, so no HTML label or link label
				// is added for this section.
				LoadAlcoholInformation(productDetail.ProductExtraData.WineData);
				return;
			}

			html.Text = stuff;

			if (title == "NUTRITION")
			{
                if (productDetail.FoodNutritionPanelUrl != null)
                {
                    DetailLayout.Children.Add(webViewNutrition);
                }
                else
                {
                    DetailLayout.Children.Add(webViewNutrition);
                }
			}
			else
				DetailLayout.Children.Add(html);

			// The link label gets text only in the DESCRIPTION branch when a pop-up link was
			// parsed.
			if (!String.IsNullOrEmpty(linkTextLabel.Text))
				DetailLayout.Children.Add(linkTextLabel);

		}

		private Dictionary<string, string> RetrieveJavascriptPopLink(string detailString)
		{
			try
			{
				Dictionary<string, string> popupLink = null;
				// Splitting on the anchor opener and closer leaves each anchor's href and its text
				// together in one piece, with the surrounding description in the other pieces.
				List<string> detailStringArray = new List<string>(detailString.Split(new string[] { "<a href=\"", "</a>" }, StringSplitOptions.None));
				var popupString = detailStringArray.Find(item => item.Contains("javascript:pop"));
				if (popupString != null)
				{
					detailStringArray.Remove(popupString);
					// E.g. "javascript:pop('/care?id=5','w')\">Click here for care instructions."
					// splits into "javascript:pop('/care?id=5'", "'w')\"" and the link text;
					// stripping the prefix and quotes then gives "/care?id=5".
					var carePageStringArray = new List<string>(popupString.Split(new string[] { "<", ">", "," }, StringSplitOptions.None));
					string linkString = carePageStringArray.Find(item => item == "Click here for care instructions." || item.Contains("microwave-only"));
					string linkAddress = carePageStringArray.Find(item => item.Contains("javascript:pop")).Replace("javascript:pop('", "").Replace("'", "").Split(new string[] { "," }, StringSplitOptions.None)[0];
					if (linkString.Contains("microwave-only"))
					{
						linkString = "\n\nMicrowave-only, BPA Free Container";
						linkAddress = "/" + linkAddress;
					}
					string remainingDescription = "";
					// Joining the remaining pieces rebuilds the description with the anchor's
					// markup and text removed.
					detailStringArray.ForEach(value => remainingDescription += value);
					var linkForLog = LinkAttributedString(linkString, linkAddress);
					// DescWithoutLink is the description with the link anchor removed.
					popupLink = new Dictionary<string, string> { { "LinkString", linkString }, { "LinkAddress", "https://www.grocer.example" + linkAddress }, { "DescWithoutLink", remainingDescription } };
				}
				return popupLink;
			}
			catch (Exception ex)
			{
				InsightsHelper.Warn(ex, null);
				return null;
			}
		}

		private string LinkAttributedString(string linkString, string linkAddress)
		{
			string code = "";
			try
			{
				// E.g. "/care?code=42&x=1" becomes "/care?code=42", then "code=42", and finally
				// "42"; when a split has too few parts the catch returns the value reached so far
				// ("" when there is no '?').
				linkAddress = linkAddress.Split(new string[] { "&" }, StringSplitOptions.None)[0];
				code = linkAddress.Split(new string[] { "?" }, StringSplitOptions.None)[1];
				code = code.Split(new string[] { "=" }, StringSplitOptions.None)[1];
			}
			catch(Exception ex)
			{
				InsightsHelper.Warn(ex, null);
			}
            return code;
		}

		private void LoadAlcoholInformation(WineData wineData)
		{
			var map = new Dictionary<string, object>
			{
				{"Country",wineData.Country},
				{"Region/State",wineData.Region},
				{"Sub-Region",wineData.City},
				{"Type",wineData.Types},
				{"Varietal",wineData.Varietals},
				{"Vintage",wineData.Vintage},
				{"Alcohol",wineData.AlcoholGrade},
				{"Importer",wineData.Importer},
				{"Grape",wineData.Grape},
				{"Classification",wineData.Classification},
				{"Aging Notes",wineData.AgingNotes}
			};

			foreach (var pair in map)
			{
				var stringValue = "";
				List<string> listValue = null;
				if (pair.Key == "Type" || pair.Key == "Varietal")
				{
					// Type and Varietal hold lists; every other field is cast to string, and a
					// value of another type would throw here.
					listValue = (List<string>)pair.Value;
				}
				else
				{
					stringValue = (string)pair.Value;
				}

				var stackLayout = new StackLayout()
				{
					Padding = 0,
					Margin = 0,
					Spacing = 0,
					Orientation = StackOrientation.Horizontal
				};

				var title = new Label() { FontAttributes = FontAttributes.Bold, FontSize = 14 }; ;
				var descLabel = new HtmlFormattedLabel() { FontSize = 14 };
				stackLayout.Children.Add(title);
				stackLayout.Children.Add(descLabel);

				title.Text = pair.Key;
				if (listValue != null)
				{
					descLabel.Text = string.Join(", ", listValue);
				}
				else
				{
					if (!string.IsNullOrEmpty(stringValue))
					{
						// A space is added after each comma, so "Red,Dry" is shown as "Red, Dry".
						descLabel.Text = stringValue?.Replace(",", ", ");
					}
				}

				// Rows whose value is null, empty or an empty list are built but never added, so
				// they are not shown.
				if (!string.IsNullOrEmpty(descLabel.Text))
				{
					DetailLayout.Children.Add(stackLayout);
				}
			}
		}
	}
}
