/*
 * Platform secure-storage contract that saves, reads back as BasicCredentials, and deletes entries
 * keyed by the generic string.
 */
namespace Talvador.Core
{
    public interface IKeychain
    {
        void SaveKeychainData(string generic, string publicData, string privateData);

        BasicCredentials GetKeychainData(string generic);

        void DeleteKeychainData(string generic);
    }
}
