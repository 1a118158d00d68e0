using Talvador.Core;
using System;
using System.Threading.Tasks;

namespace BELLERIA.Data
{

	public sealed class SessionService
	{
		public static readonly SessionService Instance = new SessionService ();

		/// <summary>
		/// This holds the last response from GetSessionCheck. It is never cleared here, so a value
		/// fetched once is reused until GetSessionCheck is called again.
		/// </summary>
		private SessionCheckResponse sessionCheckResponse;

		private SessionService ()
		{
		}

		/// <summary>
		/// Gets the session check information cached. May return null.
		/// </summary>
		/// <returns>The session check cached.</returns>
		public async Task<SessionCheckResponse> GetSessionCheckCached ()
		{
			// The field is copied to a local before the null check. If the field is overwritten
			// mid-call, this call still returns one consistent response. Concurrent first calls
			// may each send their own request.
			var response = sessionCheckResponse;
			if (response == null)
			{
				response = await GetSessionCheck ();
			}

			return response;
		}

		/// <summary>
		/// Gets the session check.
		/// </summary>
		/// <returns>The session check.</returns>
		public async Task<SessionCheckResponse> GetSessionCheck ()
		{
			sessionCheckResponse = await FdApiClient.Instance.GetResponse<SessionCheckResponse> (new SessionCheckRequest ());

			// Errors are only logged. A response with errors is still cached and returned.
			if (sessionCheckResponse.HasErrors)
				InsightsHelper.Warn (new Exception ("Session check error:" + sessionCheckResponse.ErrorString),null);

			return sessionCheckResponse;
		}

		/// <summary>
		/// Gets the session configuration information.
		/// </summary>
		/// <returns>The configuration.</returns>
		public async Task<SessionConfiguration> GetConfiguration ()
		{
			return (await GetSessionCheckCached ())?.Configuration;
		}

        public async Task<OasAlert> GetAlerts()
        {
            // Either level of the response may be absent, in which case this returns null.
            return (await FdApiClient.Instance.GetResponse<FdResponse>(new GlobalAlertsRequest()))?.Notice?.OasAlert;
		}
	}
}
