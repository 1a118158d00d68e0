/*
 * Sends the social connect request and acts on the result action. Linked or SignedIn starts the
 * social login session, while Canceled or NoMatch logs a warning and clears stored credentials.
 * The result message is shown as an alert unless it is an auto sign-in or profile-not-found
 * message, or the action is NoMatch.
 */
using System;
using Talvador.Core;
using System.Threading.Tasks;

namespace BELLERIA.Data
{
	public class SocialService
	{

		public static SocialService Instance = new SocialService();
		public string UserToken;
		public string Provider;

		public async Task<SocialLoginResponse> SocialConnect(string accessToken, string provider, SocialServiceContext context)
		{
			// The enum overload sends the member name produced by ToString as the context string.
			return await SocialConnect (accessToken, provider, context.ToString ());
		}

		public async Task<SocialLoginResponse> SocialConnect(string accessToken = null, string provider = null, string context = null)
		{
			var response = await FdApiClient.Instance.GetResponse<SocialLoginResponse>(new SocialLoginRequest (accessToken, provider, context));
			if (response.ResultAction == ResultActions.Linked || response.ResultAction == ResultActions.SignedIn) {
				await AccountService.Instance.InitializeSocialLogin(response, accessToken, provider);
			} else if (response.ResultAction == ResultActions.Canceled || response.ResultAction == ResultActions.NoMatch) {
				InsightsHelper.Warn(new Exception("SocialConnect:Clearing credentials"));
				AccountService.Instance.ClearCredentials();
			}
			// nomatch removed since it is trakced in already in ret as an api response
			if (response.ResultMessage != null && !response.ResultMessage.Contains ("Auto Sign In") && !response.ResultMessage.Contains ("Social profile not found") && response.ResultAction != ResultActions.NoMatch) {
				AlertHelper.ShowAlert (response.ResultMessage);
			}
			return response;
		}

	
	}
}
