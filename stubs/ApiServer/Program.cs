// Stand-in for the shop's mobile API server, which can't be had here: the host, which loads the catalog and maps each area's routes.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Logging;

namespace ApiServer
{
	public static class Server
	{
		public const string DefaultUrl = "http://127.0.0.1:5080";

		/// <summary>
		/// The app ready to start; `--urls` (or ASPNETCORE_URLS) replaces the default address.
		/// </summary>
		public static WebApplication Build(string[] args)
		{
			// The shop's server runs in New York: the local times it sends (windows, cutoffs) are the shop's.
			Environment.SetEnvironmentVariable("TZ", "America/New_York");
			TimeZoneInfo.ClearCachedData();
			var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
			if (string.IsNullOrEmpty(builder.Configuration["urls"]))
				builder.WebHost.UseUrls(DefaultUrl);
			builder.Logging.SetMinimumLevel(LogLevel.Warning);

			var app = builder.Build();
			var api = new Api(app, Catalog.Current = Catalog.Load(Path.Combine(AppContext.BaseDirectory, "catalog.json")));

			// One file per area; each adds its routes here.
			AccountRoutes.Map(api);
			BrowseRoutes.Map(api, app);
			FeedRoutes.Map(api);
			CartRoutes.Map(api);
			Shop.Map(api, app);
			// The shop's customers from before, set up through the routes just mapped.
			Shoppers.Seed(api);

			return app;
		}

		public static void Main(string[] args)
		{
			Build(args).Run();
		}
	}
}
