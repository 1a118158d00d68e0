// Stand-in for Google Places (a service, not rebuilt here): an autocomplete query succeeds with no predictions.
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Tasks;

namespace Google.Places
{
	public static class PlacesApi
	{
		public static bool IsInitialized { get; private set; }

		public static void Initialize(Context context, string apiKey)
		{
			IsInitialized = true;
		}

		public static IPlacesClient CreateClient(Context context) => new NoPredictionsClient();

		class NoPredictionsClient : IPlacesClient
		{
			/// <summary>
			/// Completes at once with no predictions, unlike Google Places, whose client sends the
			/// query to the service and completes later with the predictions it returns.
			/// </summary>
			public Task FindAutocompletePredictions(FindAutocompletePredictionsRequest request)
				=> new Task(new FindAutocompletePredictionsResponse());
		}
	}

	public interface IPlacesClient
	{
		Task FindAutocompletePredictions(FindAutocompletePredictionsRequest request);
	}

	public class AutocompleteSessionToken : Java.Lang.Object
	{
		AutocompleteSessionToken()
		{
		}

		public static AutocompleteSessionToken NewInstance() => new AutocompleteSessionToken();
	}

	public class FindAutocompletePredictionsRequest : Java.Lang.Object
	{
		FindAutocompletePredictionsRequest(AutocompleteSessionToken sessionToken, string query)
		{
			SessionToken = sessionToken;
			Query = query;
		}

		public AutocompleteSessionToken SessionToken { get; }

		public string Query { get; }

		public static Builder InvokeBuilder() => new Builder();

		public class Builder
		{
			AutocompleteSessionToken sessionToken;
			string query;

			public Builder SetSessionToken(AutocompleteSessionToken token)
			{
				sessionToken = token;
				return this;
			}

			public Builder SetQuery(string query)
			{
				this.query = query;
				return this;
			}

			public FindAutocompletePredictionsRequest Build() => new FindAutocompletePredictionsRequest(sessionToken, query);
		}
	}

	public class FindAutocompletePredictionsResponse : Java.Lang.Object
	{
		public IList<AutocompletePrediction> AutocompletePredictions { get; } = new List<AutocompletePrediction>();
	}

	public class AutocompletePrediction : Java.Lang.Object
	{
		/// <summary>The prediction's text; no prediction is ever made here.</summary>
		public Java.Lang.Object GetFullText(Java.Lang.Object characterStyle) => null;
	}
}
