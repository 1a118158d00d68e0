/*
 * Holds keychain entries in a dictionary keyed by the generic name, so tests can read or seed what
 * the app stores.
 */
using System.Collections.Generic;
using Talvador.Core;

namespace EvdeRio.Tests
{
	/// <summary>The device's keychain for tests: entries kept in memory.</summary>
	public sealed class MemoryKeychain : IKeychain
	{
		public readonly Dictionary<string, BasicCredentials> Entries = new Dictionary<string, BasicCredentials>();

		public void SaveKeychainData(string generic, string publicData, string privateData)
		{
			// Saving under an existing name replaces the old entry.
			Entries[generic] = new BasicCredentials { PublicData = publicData, PrivateData = privateData };
		}

		public BasicCredentials GetKeychainData(string generic)
		{
			// An unknown name gives null rather than throwing.
			return Entries.TryGetValue(generic, out var data) ? data : null;
		}

		public void DeleteKeychainData(string generic)
		{
			Entries.Remove(generic);
		}
	}
}
