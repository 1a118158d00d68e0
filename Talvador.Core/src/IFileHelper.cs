/*
 * Platform file-system contract. Database takes its file location from GetCachesDirectory; the
 * other members cover existence checks, byte reads and writes, streams and deleting files by
 * pattern.
 */
using System.IO;

namespace Talvador.Core
{
	public interface IFileHelper
	{
		string GetCachesDirectory();

		bool FileExists(string path);

		void WriteAllBytes(string filePath, byte[] bytes);

		byte[] ReadAllBytes(string filePath);

		Stream FileStreamCreate(string filePath, bool overwrite = true);

		Stream FileStreamOpen(string filePath);

		void DeleteFiles(string path, string pattern);
	}
}
