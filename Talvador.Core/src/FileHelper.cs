/*
 * Forwards file operations to the platform's Providers.FileHelper and adds UTF-8 text conversion.
 * ReadFile decodes a file's bytes and returns null when the file is missing. WriteAllBytes encodes
 * a string before writing it. JsonHelper uses these together with the caches directory.
 */
using System.Text;
using System.IO;

namespace Talvador.Core
{
	public static class FileHelper
	{
		public static bool FileExists (string filepath)
		{
			return Providers.FileHelper.FileExists (filepath);
		}
		public static string ReadFile(string filePath)
		{
			if(!Providers.FileHelper.FileExists(filePath))
				return null;
			byte[] bytes = Providers.FileHelper.ReadAllBytes(filePath);
			// Plain UTF-8 decoding, so a leading byte-order mark stays in the string.
			return Encoding.UTF8.GetString(bytes, 0, bytes.Length);
		}
        public static string GetCachesDirectory()
        {
            return Providers.FileHelper.GetCachesDirectory();
        }
		public static void WriteAllBytes(string filePath, string str)
		{
			Providers.FileHelper.WriteAllBytes(filePath, Encoding.UTF8.GetBytes(str));
		}
		public static Stream FileStreamCreate (string filePath, bool overwrite=true)
		{
			return Providers.FileHelper.FileStreamCreate(filePath, overwrite);
		}

		public static Stream FileStreamOpen (string filePath)
		{
			return Providers.FileHelper.FileStreamOpen(filePath);
		}

        public static void DeleteFiles (string path, string pattern)
        {
            Providers.FileHelper.DeleteFiles(path, pattern);
        }
    }
}
