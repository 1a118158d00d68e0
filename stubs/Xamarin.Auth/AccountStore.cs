// Replacement for Xamarin.Auth (not served here): an account store kept in a file in the device's data folder (FilesDir).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Xamarin.Auth
{
	public class Account
	{
		public Account()
		{
		}

		public Account(string username, IDictionary<string, string> properties = null)
		{
			Username = username;
			if (properties != null)
				foreach (var p in properties)
					Properties[p.Key] = p.Value;
		}

		public string Username { get; set; }

		public Dictionary<string, string> Properties { get; set; } = new Dictionary<string, string>();
	}

	/// <summary>
	/// Accounts by service id, one file for the app. An account is known by its Username within a
	/// service: saving one with the same Username replaces it.
	/// </summary>
	public class AccountStore
	{
		const string FileName = "Xamarin.Auth.Accounts.json";
		static readonly object gate = new object();

		readonly string path;

		AccountStore(string folder)
		{
			path = Path.Combine(folder, FileName);
		}

		public static AccountStore Create()
		{
			return Create(Android.App.Application.Context);
		}

		public static AccountStore Create(Android.Content.Context context)
		{
			return new AccountStore(context.FilesDir.AbsolutePath);
		}

		public void Save(Account account, string serviceId)
		{
			lock (gate)
			{
				var all = Load();
				all.RemoveAll(e => e.Service == serviceId && e.Username == account.Username);
				all.Add(new Entry { Service = serviceId, Username = account.Username, Properties = new Dictionary<string, string>(account.Properties) });
				Write(all);
			}
		}

		public IEnumerable<Account> FindAccountsForService(string serviceId)
		{
			lock (gate)
				return Load().Where(e => e.Service == serviceId).Select(e => new Account(e.Username, e.Properties)).ToList();
		}

		public void Delete(Account account, string serviceId)
		{
			lock (gate)
			{
				var all = Load();
				if (all.RemoveAll(e => e.Service == serviceId && e.Username == account.Username) > 0)
					Write(all);
			}
		}

		List<Entry> Load()
		{
			if (!File.Exists(path))
				return new List<Entry>();
			return JsonSerializer.Deserialize<List<Entry>>(File.ReadAllText(path)) ?? new List<Entry>();
		}

		void Write(List<Entry> all)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, JsonSerializer.Serialize(all));
		}

		class Entry
		{
			public string Service { get; set; }
			public string Username { get; set; }
			public Dictionary<string, string> Properties { get; set; }
		}
	}
}
