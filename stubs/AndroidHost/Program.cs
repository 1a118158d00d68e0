// The host's part of Android (not available here): starts the app on the device stand-in (Application.OnCreate, the MainLauncher activity) and gives its screen and touch as text, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Runtime;
using AndroidDevice;

namespace AndroidHost
{
	public static class Program
	{
		/// <summary>The device's storage when --data names none.</summary>
		public static readonly string DefaultData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".evderio-device");

		const string Usage = "usage: AndroidHost [--data <folder>] [--tablet]   (default folder ~/.evderio-device)\n" +
			"commands: screen | tap <target> | hold <target> | type <target> <text> | item <target> <n> | back | menu <target> | alert <button> | link <uri> | broadcast <action> [name=value ...] | sdk <javaMethod> [getter=value,...] | invoke <method> <argument> | wait [ms] | quit";

		public static int Main(string[] args)
		{
			var data = DefaultData;
			var tablet = false;
			for (var i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "--data" when i + 1 < args.Length: data = args[++i]; break;
					case "--tablet": tablet = true; break;
					default:
						Console.Error.WriteLine(Usage);
						return 2;
				}
			}
			var screen = Console.Out;
			// The app's own console output (logs) goes to standard error; standard output carries the screens.
			Console.SetOut(Console.Error);
			Run(data, tablet, ReadLines(Console.In), text => { screen.Write(text); screen.Flush(); });
			return 0;
		}

		static IEnumerable<string> ReadLines(TextReader reader)
		{
			string line;
			while ((line = reader.ReadLine()) != null)
				yield return line;
		}

		/// <summary>
		/// Starts the app on the calling thread (it becomes the device's UI thread), prints the screen, then runs
		/// each command and prints the screen after it; returns what was printed, one entry a screen.
		/// dataRoot null: DefaultData.
		/// </summary>
		public static IList<string> Run(string dataRoot, bool tablet, IEnumerable<string> commands, Action<string> print = null)
		{
			dataRoot ??= DefaultData;
			var screens = new List<string>();
			void Print(string text)
			{
				screens.Add(text);
				print?.Invoke(text);
			}
			var oldContext = SynchronizationContext.Current;
			var oldDocuments = Environment.GetEnvironmentVariable(Host.DocumentsVariable);
			var oldCulture = (CultureInfo.CurrentCulture, CultureInfo.DefaultThreadCurrentCulture);
			var oldZone = Environment.GetEnvironmentVariable("TZ");
			try
			{
				// The device's time zone is the shop's (a phone in New York): the app's local times are its.
				Environment.SetEnvironmentVariable("TZ", "America/New_York");
				TimeZoneInfo.ClearCachedData();
				// As the app's runtime does on a device: .NET's culture is the device's locale (a US phone's, en-US).
				// Its numbers as the phone's runtime gives them: "N" with two decimals (this machine's ICU data gives three).
				var culture = new CultureInfo("en-US");
				culture.NumberFormat.NumberDecimalDigits = 2;
				CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = culture;
				var host = new Host();
				Print(host.Start(dataRoot, tablet));
				foreach (var line in commands)
				{
					var command = line.Trim();
					if (command.Length == 0 || command.StartsWith("#"))
						continue;
					if (command == "quit" || command == "exit")
						break;
					Print("> " + command + "\n" + host.Execute(command));
				}
				host.Stop();
			}
			finally
			{
				Environment.SetEnvironmentVariable(Host.DocumentsVariable, oldDocuments);
				SynchronizationContext.SetSynchronizationContext(oldContext);
				(CultureInfo.CurrentCulture, CultureInfo.DefaultThreadCurrentCulture) = oldCulture;
				Environment.SetEnvironmentVariable("TZ", oldZone);
				TimeZoneInfo.ClearCachedData();
			}
			return screens;
		}
	}

	/// <summary>What Android does to start the app, and the device driven by commands.</summary>
	sealed class Host
	{
		// Where .NET on this system finds Environment.SpecialFolder.Personal (the app's files folder on a device).
		public const string DocumentsVariable = "XDG_DOCUMENTS_DIR";

		readonly Screen screen = new Screen();
		Touch touch;

		public string Start(string dataRoot, bool tablet)
		{
			Device.Reset();
			Device.DataRoot = Path.GetFullPath(dataRoot);
			Device.Tablet = tablet;
			Device.Attach();
			FormsAlerts.Subscribe();
			// As the app's runtime does on a device: Environment.SpecialFolder.Personal is the app's files folder
			// (where the app keeps its files, the server URL file among them).
			var files = Path.Combine(Device.DataRoot, "files");
			Directory.CreateDirectory(files);
			Environment.SetEnvironmentVariable(DocumentsVariable, files);
			// Xamarin.Essentials' settings live in the device's storage too.
			Xamarin.Essentials.Preferences.Folder = Path.Combine(Device.DataRoot, "shared_prefs");

			var app = typeof(EvdeRio.EvdeRioApplication).Assembly;
			var appType = Types(app).Single(t => typeof(Application).IsAssignableFrom(t) && t.GetCustomAttribute<ApplicationAttribute>() != null);
			var launcher = Types(app).Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

			var header = "device storage " + Device.DataRoot + (tablet ? " (tablet)" : "") + "\n" +
				"server URL file " + Path.Combine(files, BELLERIA.Data.FdApiClientUrl.ApiClientUrlFilename) + "\n";
			var application = (Application)Activator.CreateInstance(appType, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null,
				new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }, null);
			Device.Post(application.OnCreate);
			Device.RunUntilIdle();
			Device.StartActivity(launcher);
			touch = new Touch(screen);
			return header + screen.Settle();
		}

		public string Execute(string command)
		{
			string note;
			try
			{
				note = touch.Run(command);
			}
			catch (Exception e)
			{
				note = e.GetType() == typeof(ArgumentException) ? "! " + e.Message : "! " + Screen.Describe(e);
			}
			var text = screen.Settle();
			return note == null ? text : note + "\n" + text;
		}

		public void Stop()
		{
			Device.RunUntilIdle(2000);
		}

		static IEnumerable<Type> Types(Assembly assembly)
		{
			try
			{
				return assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				return e.Types.Where(t => t != null);
			}
		}
	}
}
