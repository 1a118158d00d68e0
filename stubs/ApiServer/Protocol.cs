// Stand-in for the shop's mobile API server, which can't be had here: the protocol as Talvador.Core's ApiClient speaks it, and the session cookie.
using System.Reflection;
using BELLERIA.Data;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Talvador.Core;

namespace ApiServer
{
	/// <summary>
	/// Maps a request class of BELLERIA.Data to a handler. The request is read the way ApiClient
	/// sends it (POST: form field "data"; PUT: the JSON body; GET: query parameter "data"), and the
	/// handler's response object is written with JsonHelper, so names match what the app reads.
	/// </summary>
	public class Api
	{
		public const string Base = "/mobileapi/v/1";
		public const string SessionCookie = "JSESSIONID";

		/// <summary>
		/// The only routes the app takes a new session cookie from (FdApiClient.Initialize); on any
		/// other a stale cookie is answered with ERR_SESSION_EXPIRED, which makes the app renew it.
		/// </summary>
		static readonly string[] SessionRoutes = { "/securelogin/", "/session/check/", "/social/socialConnect/" };
		static readonly string[] Methods = { "GET", "POST", "PUT" };

		readonly WebApplication _app;
		readonly Dictionary<Type, Func<object, Session, FdResponse>> _handlers = new Dictionary<Type, Func<object, Session, FdResponse>>();
		public readonly Catalog Catalog;
		public readonly State State = new State();

		public Api(WebApplication app, Catalog catalog)
		{
			_app = app;
			Catalog = catalog;
			// A route no area maps yet answers an error the app shows, rather than an empty body.
			_app.MapFallback(async http =>
			{
				http.Response.StatusCode = StatusCodes.Status404NotFound;
				http.Response.ContentType = "application/json; charset=utf-8";
				await http.Response.WriteAsync(JsonHelper.Serialize(Error<FdResponse>(ApiErrors.SystemError, "This stand-in does not answer " + http.Request.Method + " " + http.Request.Path + " yet.")));
			});
		}

		/// <summary>
		/// Routes the request class's own [Endpoint]; its braces ({username}, {cartId}...) become
		/// route values, read with Call.Route. A route is mapped once: request classes that share
		/// one (FeedRequest and CMSPreviewFeedRequest...) share its handler.
		/// </summary>
		public void On<TRequest>(Func<Call<TRequest>, FdResponse> handler) where TRequest : BaseRequest
		{
			On(typeof(TRequest).GetCustomAttribute<EndpointAttribute>(true).Endpoint, handler);
		}

		public void On<TRequest>(string route, Func<Call<TRequest>, FdResponse> handler) where TRequest : BaseRequest
		{
			RequestDelegate handle = async http =>
			{
				var request = JsonHelper.Deserialize<TRequest>(await ReadData(http.Request));
				FdResponse response;
				// One call at a time: the state is plain collections.
				lock (State)
				{
					var call = new Call<TRequest> { Api = this, Http = http, Request = request };
					response = OpenSession(call, route) ?? handler(call);
				}
				if (response.Status == ResponseStatus.UNKNOWN && response.Errors.Count == 0)
					response.Status = ResponseStatus.SUCCESS;
				http.Response.ContentType = "application/json; charset=utf-8";
				await http.Response.WriteAsync(JsonHelper.Serialize(response));
			};
			_app.MapMethods(Base + route, Methods, handle);
			_handlers[typeof(TRequest)] = (request, session) => handler(new Call<TRequest> { Api = this, Http = new DefaultHttpContext(), Request = (TRequest)request, Session = session });
		}

		/// <summary>
		/// A request made in this process on the session, answered by its handler as the app's
		/// would be (the data file's shoppers are set up this way, as their own app would).
		/// </summary>
		public FdResponse Send<TRequest>(Session session, TRequest request) where TRequest : BaseRequest
		{
			lock (State)
				return _handlers[typeof(TRequest)](request, session);
		}

		static async Task<string> ReadData(HttpRequest request)
		{
			string data;
			if (request.HasFormContentType)
				data = (await request.ReadFormAsync())["data"];
			else if (request.Query.ContainsKey("data"))
				data = request.Query["data"];
			else
				data = await new StreamReader(request.Body).ReadToEndAsync();
			return string.IsNullOrWhiteSpace(data) ? "{}" : data;
		}

		/// <summary>
		/// Finds the caller's session by cookie. Without a cookie a new one is opened; with a stale
		/// one too, but only on the session routes; elsewhere the answer is ERR_SESSION_EXPIRED.
		/// </summary>
		FdResponse OpenSession<TRequest>(Call<TRequest> call, string route)
		{
			var id = call.Http.Request.Cookies[SessionCookie];
			call.Session = State.FindSession(id);
			if (call.Session != null)
				return null;
			if (id != null && !SessionRoutes.Any(route.Contains))
				return Error<FdResponse>(ApiErrors.SessionExpired, "Your session has expired. Please sign in again.");

			call.Session = State.NewSession();
			call.SessionIsNew = true;
			call.SessionExpired = id != null;
			call.Http.Response.Cookies.Append(SessionCookie, call.Session.Id, new CookieOptions { Path = "/", HttpOnly = true });
			return null;
		}

		/// <summary>
		/// An error as the app reads it: Status ERROR and one entry in Errors (code from ApiErrors).
		/// </summary>
		public static T Error<T>(string code, string message) where T : FdResponse, new()
		{
			var response = new T { Status = ResponseStatus.ERROR };
			response.Errors[code] = message;
			return response;
		}
	}

	/// <summary>
	/// One call: the request as the app sent it, the caller's session, the HTTP context.
	/// </summary>
	public class Call<TRequest>
	{
		public Api Api;
		public HttpContext Http;
		public TRequest Request;
		public Session Session;
		public bool SessionIsNew, SessionExpired;

		public Catalog Catalog => Api.Catalog;
		public State State => Api.State;
		public Account User => Session.User;

		/// <summary>
		/// This server's own address as the caller reached it, e.g. "http://127.0.0.1:5080".
		/// </summary>
		public string HostUrl => Http.Request.Scheme + "://" + Http.Request.Host;

		public string Route(string name)
		{
			return Http.GetRouteValue(name) as string;
		}
	}
}
