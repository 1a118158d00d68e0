using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ApiServer;
using BELLERIA.Data;
using Microsoft.AspNetCore.Builder;
using Talvador.Core;
using Xunit;

namespace EvdeRio.Tests
{
	/// <summary>
	/// The shop's API stand-in (stubs/ApiServer) started in the test process on a free loopback
	/// port, and the app pointed at it as a user does: the URL in &lt;caches&gt;/ApiClientUrl.txt of
	/// a temp device folder, read by FdApiClientUrl.RegisterUrl. Then the app's data start runs
	/// (AccountService.Initialize: session, home feed, catalog, cart).
	/// </summary>
	public sealed class ApiServerFixture : IAsyncLifetime
	{
		public readonly string CachesDirectory = Path.Combine(Path.GetTempPath(), "evderio-caches-" + Guid.NewGuid().ToString("N"));
		public readonly MemoryKeychain Keychain = new MemoryKeychain();
		public string BaseUrl { get; private set; }
		static readonly TimeSpan StartTimeout = TimeSpan.FromSeconds(30);
		WebApplication _server;

		public async Task InitializeAsync()
		{
			(_server, BaseUrl) = await StartServer();

			Directory.CreateDirectory(CachesDirectory);
			File.WriteAllText(Path.Combine(CachesDirectory, FdApiClientUrl.ApiClientUrlFilename), BaseUrl + "\n");
			UseDevice();
			FdApiClient.Instance.ClearCookies();
			// The app's screens listen to the express toggle; ExpressService calls them unchecked.
			ExpressService.Instance.OnExpressContextUpdated = enabled => { };
			await AccountService.Instance.Initialize().WaitAsync(StartTimeout);
			await AccountService.Instance.WaitForInitializationTask.Task.WaitAsync(StartTimeout);
		}

		/// <summary>
		/// The device's providers, set again before each test: other test classes set their own.
		/// </summary>
		public void UseDevice()
		{
			Log.ResetLineWriter(line => System.Diagnostics.Debug.WriteLine(line));
			Providers.FileHelper = new FolderFileHelper(CachesDirectory);
			Providers.Keychain = Keychain;
			// The network reaches this machine only: the app's client pointed elsewhere gets no answer.
			Providers.NetworkIsReachable = () => FdApiClient.Instance._client.ApiUrlBase is string url && new Uri(url).IsLoopback;
		}

		/// <summary>The API stand-in on a free loopback port, and the app's base URL of it.</summary>
		public static async Task<(WebApplication server, string baseUrl)> StartServer()
		{
			var server = Server.Build(new[] { "--urls", "http://127.0.0.1:0" });
			await server.StartAsync();
			return (server, server.Urls.First() + "/mobileapi/v/1");
		}

		public async Task DisposeAsync()
		{
			await _server.StopAsync();
			await _server.DisposeAsync();
			Directory.Delete(CachesDirectory, true);
		}
	}

	/// <summary>The device's storage for tests: a folder on this machine.</summary>
	public sealed class FolderFileHelper : IFileHelper
	{
		readonly string _caches;

		public FolderFileHelper(string caches)
		{
			_caches = caches;
		}

		public string GetCachesDirectory() => _caches;
		public bool FileExists(string path) => File.Exists(path);
		public void WriteAllBytes(string filePath, byte[] bytes) => File.WriteAllBytes(filePath, bytes);
		public byte[] ReadAllBytes(string filePath) => File.ReadAllBytes(filePath);
		public Stream FileStreamCreate(string filePath, bool overwrite = true) => new FileStream(filePath, overwrite ? FileMode.Create : FileMode.CreateNew);
		public Stream FileStreamOpen(string filePath) => File.OpenRead(filePath);

		public void DeleteFiles(string path, string pattern)
		{
			foreach (var file in Directory.GetFiles(path, pattern))
				File.Delete(file);
		}
	}
}
