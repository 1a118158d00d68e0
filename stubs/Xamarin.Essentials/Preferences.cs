// Stand-in for Xamarin.Essentials.Preferences: the device's key/value settings, kept in a file in a folder that can be set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Xamarin.Essentials
{
	public static class Preferences
	{
		static readonly object gate = new object();
		static string folder = Path.Combine(Path.GetTempPath(), "EvdeRio", "preferences");

		/// <summary>The folder the settings file lives in (the device's storage); by default one under the temp folder.</summary>
		public static string Folder
		{
			get { lock (gate) return folder; }
			set { lock (gate) folder = value; }
		}

		static string FilePath => Path.Combine(Folder, "preferences.txt");

		public static string Get(string key, string defaultValue)
		{
			lock (gate)
				return Load().TryGetValue(key, out var value) ? value : defaultValue;
		}

		public static bool Get(string key, bool defaultValue)
		{
			lock (gate)
				return Load().TryGetValue(key, out var value) && bool.TryParse(value, out var b) ? b : defaultValue;
		}

		public static void Set(string key, string value)
		{
			lock (gate)
			{
				var all = Load();
				if (value == null)
					all.Remove(key);
				else
					all[key] = value;
				Save(all);
			}
		}

		public static void Set(string key, bool value) => Set(key, value.ToString());

		public static void Remove(string key)
		{
			lock (gate)
			{
				var all = Load();
				if (all.Remove(key))
					Save(all);
			}
		}

		// One setting a line: the key and the value, each escaped, with a tab between.
		static Dictionary<string, string> Load()
		{
			var all = new Dictionary<string, string>();
			if (!File.Exists(FilePath))
				return all;
			foreach (var line in File.ReadAllLines(FilePath, Encoding.UTF8))
			{
				var tab = line.IndexOf('\t');
				if (tab > 0)
					all[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
			}
			return all;
		}

		static void Save(Dictionary<string, string> all)
		{
			Directory.CreateDirectory(Folder);
			var lines = new List<string>();
			foreach (var pair in all)
				lines.Add(Escape(pair.Key) + "\t" + Escape(pair.Value));
			File.WriteAllLines(FilePath, lines, Encoding.UTF8);
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");

		static string Unescape(string s)
		{
			var sb = new StringBuilder(s.Length);
			for (var i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					var c = s[++i];
					sb.Append(c == 't' ? '\t' : c == 'r' ? '\r' : c == 'n' ? '\n' : c);
				}
				else
					sb.Append(s[i]);
			}
			return sb.ToString();
		}
	}
}
