/*
 * Keeps the cached catalog database in step with the server, for one catalog key at a time.
 * DownloadUpdatedDatabase resolves the key and asks GetNeedsUpdate whether the server stamp is
 * newer than the local stamp file. It then either unzips the cached zip or fetches a new one
 * through DoDownload, and UnzipLocalDb writes the database file in both cases. HasInitialCatalog
 * is the shared readiness signal: each run replaces a completed one and completes it again when
 * the run finishes, fails or finds the app outdated. The background loop started by the static
 * constructor waits on that signal before each 15-minute refresh.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using Talvador.Core;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using System.Globalization;
using System.Collections.Concurrent;
using BELLERIA.Data;

namespace BELLERIA.Data
{
	/// <summary>
	/// BELLERIA database service that keeps in sync database file for BELLERIA clients.
	/// </summary>
	public static class DatabaseService
	{
		private const int DownloadNumRetries = 2;
		/// <summary>
		/// Set only during the one recursive retry after an invalid download, so the retry cannot
		/// start another.
		/// </summary>
		private static bool retryingInvalidDownload;

		public static string CurrentVersion = "V6";
		public static string CurrentCatalogKey;
		/// <summary>
		/// Replaced at the start of each DownloadUpdatedDatabase run, so awaiters that read the
		/// field later wait for that run's result.
		/// </summary>
		public static TaskCompletionSource<bool> HasInitialCatalog = new TaskCompletionSource<bool>();
		public static event Action CurrentDatabaseChangedAction;
		public static event Action OnDBUpdateAction;

		public static async Task SwitchCatalogIfNeeded()
		{
			// A download is started only when the address maps to a different key than the one
			// loaded.
			var key = await CatalogService.GetCatalogKeyForAddress(AddressService.Instance.CurrentAddress);
			if (key != CurrentCatalogKey)
			{
				await DownloadUpdatedDatabase(key);
				return;
			}
		}
		static DatabaseService()
		{
			// With a network at startup, cached zips and stamps are cleared so the first run
			// downloads fresh copies.
			if (Providers.NetworkIsReachable())
			{
				DeleteAllDBFiles();
			}

			Task.Factory.StartNew(DatabaseUpdateThread);
		}

		public static void DeleteAllDBFiles()
		{
			FileHelper.DeleteFiles(FileHelper.GetCachesDirectory(), "Database*");
			FileHelper.DeleteFiles(FileHelper.GetCachesDirectory(), "DBLast*");
		}

		public static async void DatabaseUpdateThread()
		{
			while (true)
			{
				// The field is read again on each pass, so the loop waits on whichever signal the
				// latest run created.
				await HasInitialCatalog.Task;
				await Task.Delay(TimeSpan.FromMinutes(15));
				await DownloadUpdatedDatabase();
			}
		}

		static string GetServerUpdateUrl(string catalogKey)
		{
			// The middle tier URL is joined to the file name without a separator; when it is null,
			// both lookups return null.
			if (FdApiClientUrl.MiddleTierUrl != null)
				return FdApiClientUrl.MiddleTierUrl + GetUpdateStampFileName(catalogKey);
			else
				return null;
		}

		static string GetServerZipUrl(string catalogKey)
		{
			if (FdApiClientUrl.MiddleTierUrl != null)
				return FdApiClientUrl.MiddleTierUrl + GetZipFileName(catalogKey);
			else
				return null;
		}

		static string GetLocalUpdatePath(string catalogKey)
		{
			return FileHelper.GetCachesDirectory() + "/" + GetUpdateStampFileName(catalogKey);
		}

		static string GetLocalZipPath(string catalogKey)
		{
			return FileHelper.GetCachesDirectory() + "/" + GetZipFileName(catalogKey);
		}

		public static string GetZipFileName(string catalogKey)
		{
			// For the key "abc" this gives "Database.db.abc.V6.zip", which matches the "Database*"
			// pattern in DeleteAllDBFiles.
			return "Database.db." + catalogKey + "." + CurrentVersion + ".zip";
		}

		public static string GetUpdateStampFileName(string catalogKey)
		{
			return "DBLastUpdate." + catalogKey + ".txt";
		}

		public static void RegisterTypes()
		{
			Database.Instance.RegisterType(typeof(Category));
			Database.Instance.RegisterType(typeof(Product));
			Database.Instance.RegisterType(typeof(SkuInfo));
			Database.Instance.RegisterType(typeof(GroupInfo));
		}

		public static string PlantId
		{
			get;
			set;
		}

		public static async Task DownloadUpdatedDatabase(string catalogKey = null)
		{
			try
			{
				if (HasInitialCatalog.Task.IsCompleted)
					HasInitialCatalog = new TaskCompletionSource<bool>();
				if (!Providers.NetworkIsReachable())
				{
					// When offline, a database file already on disk is enough to release waiters
					// before the run blocks until the network returns.
					if (FileHelper.FileExists(Database.Instance.DBFilePath) && !HasInitialCatalog.Task.IsCompleted)
						HasInitialCatalog.SetResult(true);
					await Providers.NetworkReachabilityWaiter();
				}
				// The key is taken from the argument first, then the loaded key, then the server
				// default. An empty result returns without completing HasInitialCatalog.
				catalogKey = catalogKey ?? CurrentCatalogKey;
				if (catalogKey == null)
				{
					var t = await CatalogService.GetDefaultCatalogKey();
					catalogKey = t ?? CurrentCatalogKey;
				}
				if (string.IsNullOrEmpty(catalogKey)) return;

				Tuple<bool, string> needsUpdate = await GetNeedsUpdate(catalogKey);
				if (needsUpdate == null)
				{
					if (!HasInitialCatalog.Task.IsCompleted)
						HasInitialCatalog.SetResult(true);
					return;
				}
				if (needsUpdate.Item2 == null)
				{
					if (!HasInitialCatalog.Task.IsCompleted)
						HasInitialCatalog.SetResult(true);
					return;
				}

				CurrentCatalogKey = catalogKey;
				if (!needsUpdate.Item1)
				{
					// The stamp is current, so the cached zip is reused. The probe query below
					// confirms that the unpacked file can be read.
					UnzipLocalDb(GetLocalZipPath(catalogKey));
					bool isValid = true;
					try
					{
						Database.Instance.Query<Product>("select * from Product limit 1");
					}
					catch (Exception ex)
					{
						isValid = false;
						Log.Warn(ex, "Database isn't valid. Delete and continue.");
						// An unreadable file is cleared, and the run falls through to a fresh
						// download.
						DeleteAllDBFiles();
					}

					if (isValid)
					{
						if (!HasInitialCatalog.Task.IsCompleted)
							HasInitialCatalog.SetResult(true);
						if (CurrentDatabaseChangedAction != null)
							CurrentDatabaseChangedAction();
						return;
					}
				}

				FileHelper.DeleteFiles(FileHelper.GetCachesDirectory(), GetZipFileName(catalogKey));
				await DoDownload(catalogKey);

				// The stamp is written only after a download that wrote the zip so the next check
				// compares against it.
				if (FileHelper.FileExists(GetLocalZipPath(catalogKey)))
					FileHelper.WriteAllBytes(GetLocalUpdatePath(catalogKey), needsUpdate.Item2);

				try
				{
					Database.Instance.Query<Product>("select * from Product limit 1");
					CurrentDatabaseChangedAction?.Invoke();
					if (OnDBUpdateAction != null)
						OnDBUpdateAction();
				}
				catch (Exception ex)
				{
					Log.Warn(ex, "Database isn't valid. What To Do?!?!?");
					DeleteAllDBFiles();
					// Retries once from scratch with the current key after clearing files.
					if (!retryingInvalidDownload)
					{
						retryingInvalidDownload = true;
						try
						{
							// No key is passed, so the retry uses CurrentCatalogKey, which was set
							// above.
							await DownloadUpdatedDatabase();
						}
						finally
						{
							retryingInvalidDownload = false;
						}
					}
				}

				if (!HasInitialCatalog.Task.IsCompleted)
					HasInitialCatalog.SetResult(true);

			}
			catch (Exception ex)
			{
				Log.Exception(ex);
				// Completing the signal here keeps awaiters from waiting forever after an
				// unexpected failure.
				if (!HasInitialCatalog.Task.IsCompleted)
					HasInitialCatalog.SetResult(true);
			}
		}


		public static async Task<Tuple<bool, string>> GetNeedsUpdate(string catalogKey)
		{
			var localFile = GetLocalUpdatePath(catalogKey);
			string localTime = FileHelper.ReadFile(localFile);

			string serverInfo = null;
			for (int i = 0; i < DownloadNumRetries; i++)
			{
				try
				{
					// At most DownloadNumRetries attempts are made; a failed one is logged and the
					// next is tried.
					serverInfo = await ApiClient.DownloadFileAsString(GetServerUpdateUrl(catalogKey));
				}
				catch (Exception renewFailed)
				{
					InsightsHelper.Warn(renewFailed);
					continue;
				}
				break;
			}


			if (serverInfo == null)
			{
				// With no server answer, an update is forced, and today's date, formatted in the
				// invariant culture, becomes the stamp.
				return new Tuple<bool, string>(true, DateTime.Today.Date.ToString(CultureInfo.InvariantCulture));
			}

			var parts = serverInfo.Split('|');
			var stamp = parts[0];
			int serverVersion = 0;
			// The server text is read as "stamp|Vn". For example, "…|V7" gives 7, which is above
			// the app's 6 and shows the alert. Text without a "|" leaves the version at 0, so no
			// alert is shown.
			if (parts.Length > 1)
				int.TryParse(parts[1].Replace("V", ""), out serverVersion);

			int currentVersion = int.Parse(CurrentVersion.Replace("V", ""));
			if (currentVersion < serverVersion)
			{
				if (await AlertHelper.ShowAlert("Hi There", "Your version of " + BusinessPlatform.AppName + " is out of date. Please update from App store to continue.", "OK").ClickedButtonTask == "OK")
					AppHelper.CloseApp();
				return null;
			}

			var serverDate = DateTime.Parse(stamp, CultureInfo.InvariantCulture);

			DateTime localDate = default(DateTime);

			if (localTime != null)
				localDate = DateTime.Parse(localTime, CultureInfo.InvariantCulture);

			// A download is needed when there is no local stamp, when the server stamp is later,
			// or when the cached zip is missing.
			return new Tuple<bool, string>(localTime == null || serverDate > localDate || !FileHelper.FileExists(GetLocalZipPath(catalogKey)), stamp);
		}

		public static async Task DoDownload(string catalogKey)
		{
			//Do Download and extract.

			string databaseurl = GetServerZipUrl(catalogKey);

			// Without a middle tier URL nothing is downloaded, and the caller skips writing the
			// stamp.
			if (databaseurl == null)
				return;

			byte[] bytes = null;
			for (int i = 0; i < DownloadNumRetries; i++)
			{
				try
				{
					// Uses the same two-attempt loop as the stamp check. If both attempts fail,
					// bytes stays null and nothing is written.
					bytes = await ApiClient.DownloadFileAsBytes(databaseurl, 1);
				}
				catch (Exception renewFailed)
				{
					InsightsHelper.Warn(renewFailed);
					continue;
				}
				break;
			}

			if (bytes == null)
			{
				return;
			}

			var zipPath = GetLocalZipPath(catalogKey);

			Talvador.Core.Providers.FileHelper.WriteAllBytes(zipPath, bytes);


			UnzipLocalDb(zipPath);
		}

		public static void UnzipLocalDb(string zipFileName)
		{

			// The lock and connection reset keep queries off the database file while it is
			// overwritten.
			lock(Database.Instance.DatabaseLock)
			{ 
				Database.Instance.ResetConnection();
				using (Stream file = Talvador.Core.Providers.FileHelper.FileStreamOpen(zipFileName))
				{
					using (ZipFile zipFile = new ZipFile(file))
					{
						var zippedEntry = zipFile.GetEntry("Database.db");
						// A zip without a "Database.db" entry leaves the existing database file
						// untouched.
						if (zippedEntry == null)
							return;
						using (Stream strm = zipFile.GetInputStream(zippedEntry))
						{
							using (Stream fileWriter = Talvador.Core.Providers.FileHelper.FileStreamCreate(Database.Instance.DBFilePath, true))
							{
								byte[] buffer = new byte[4096];
								StreamUtils.Copy(strm, fileWriter, buffer);
							}
							strm.Dispose();
						}
					}
				}
			}
		}
	}
}
