/*
 * Maps the shared file interface onto System.IO calls, using each path exactly as given.
 */
using Talvador.Core;
using System;
using System.IO;

namespace Talvador.Droid.Shared
{
    public class FileHelperAndroid : IFileHelper
	{
		public string GetCachesDirectory()
		{
			return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
		}

		public bool FileExists(string path)
		{
			return File.Exists(path);
		}

		public void WriteAllBytes(string filePath, byte[] bytes)
		{
			File.WriteAllBytes(filePath, bytes);
		}

		public byte[] ReadAllBytes(string filePath)
		{
			return File.ReadAllBytes(filePath);
		}

		public Stream FileStreamCreate(string filePath, bool overwrite = true)
		{
			// Create truncates an existing file. Append, used when overwrite is false, creates the
			// file if it is missing and writes after its current end.
			var fileMode = FileMode.Create;
			if (!overwrite) fileMode = FileMode.Append;
			return new FileStream(filePath, fileMode);
		}

		public Stream FileStreamOpen(string filePath)
		{
			return new FileStream(filePath, FileMode.Open);
		}

		public void DeleteFiles(string path, string pattern)
		{
			// The pattern is a Directory.GetFiles wildcard. For example, "*.png" deletes each .png
			// directly in path but none in subfolders.
			Directory.GetFiles(path, pattern).Each(File.Delete);
		}
	}
}
