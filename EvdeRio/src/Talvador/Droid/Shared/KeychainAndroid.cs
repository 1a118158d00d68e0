/*
 * Stores a public and a private string under a key, mainly as properties of a Xamarin.Auth account
 * saved for the service named by that key. If the account store throws, both values go to the
 * "EvdeRio" shared preferences instead. Reads check those preferences first, and a successful save
 * clears them so a stale fallback cannot win.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Talvador.Core;
using Xamarin.Auth;

namespace Talvador.Droid.Shared
{
	public class KeychainAndroid : IKeychain
	{
		private const string PUBLIC = "pub";
		private const string PRIVATE = "priv";
		ISharedPreferencesEditor _editor;
		/// <summary>
		/// Fetches the private "EvdeRio" preferences file on each access.
		/// </summary>
		private ISharedPreferences Prefs
		{
			get
			{
				return Android.App.Application.Context.GetSharedPreferences("EvdeRio", FileCreationMode.Private);
			}
		}

		/// <summary>
		/// One editor is created on first use and reused for every later change.
		/// </summary>
		private ISharedPreferencesEditor PrefEditor
		{
			get
			{
				if (_editor == null)
				{
					_editor = Prefs.Edit();
				}

				return _editor;
			}
		}

		public void SaveKeychainData(string generic, string publicData, string privateData)
		{
			try
			{
				var acc = new Account();
				// For example, key "token" stores "tokenpub" and "tokenpriv".
				acc.Properties.Add(generic + PUBLIC, publicData);
				acc.Properties.Add(generic + PRIVATE, privateData);
				AccountStore.Create().Save(acc, generic);
				PrefEditor.Remove(generic + PUBLIC);
				PrefEditor.Remove(generic + PRIVATE);
				PrefEditor.Commit();
			}
            catch (Exception e1)
            {
				PrefEditor.PutString(generic + PUBLIC, publicData);
                PrefEditor.PutString(generic + PRIVATE, privateData);
                PrefEditor.Commit();

				InsightsHelper.Warn(new Exception("Error saving data for key " + generic + " in keystore, saved in SharedPref", Log.GetFirstException(e1)));
			}
		}

		public BasicCredentials GetKeychainData(string generic)
		{
			try
			{

				string pubData = Prefs.GetString(generic + PUBLIC, null);
				string privData = Prefs.GetString(generic + PRIVATE, null);
				// The account store is consulted only when no public value is in preferences.
				if (pubData == null)
				{
					var acc = AccountStore.Create().FindAccountsForService(generic).FirstOrDefault();
					// A found account without these properties makes the indexer throw, and the
					// catch then returns null.
					pubData = acc?.Properties[generic + PUBLIC];
					privData = acc?.Properties[generic + PRIVATE];
				}

				// The result requires a public value; the private value may still be null.
				if (pubData != null)
				{
					return new BasicCredentials()
					{
						PublicData = pubData,
						PrivateData = privData,
					};
				}
				else
				{
					return null;
				}

			}
			catch (Exception e1)
			{
				InsightsHelper.Warn(new Exception("Error while fetching data for key " + generic + " from keystore", Log.GetFirstException(e1)));
				return null;
			}
		}

		public void DeleteKeychainData(string generic)
		{
			if (PrefEditor != null)
			{
				string pubData = Prefs.GetString(generic + PUBLIC, null);
				string privData = Prefs.GetString(generic + PRIVATE, null);

				// Preference entries are removed only when both values are present. The account,
				// if any, is deleted either way.
				if (pubData != null && privData != null)
                    {
					PrefEditor.Remove(generic + PUBLIC);
					PrefEditor.Remove(generic + PRIVATE);
					PrefEditor.Commit();

					InsightsHelper.Warn(new Exception("Successfully deleted " + generic + " from SharedPref"));
				}
			}

			try
			{
				var acc = AccountStore.Create().FindAccountsForService(generic).FirstOrDefault();
				if (acc != null)
				{
					AccountStore.Create().Delete(acc, generic);
				}
			}
			catch (Exception e1)
			{
				InsightsHelper.Warn(new Exception("Error deleting data for key " + generic + " from keystore", Log.GetFirstException(e1)));
			}
		}
	}
}
