/*
 * Converts objects to JSON and back with ServiceStack.Text, and saves or loads them as files in
 * the caches directory. The static constructor sets global ServiceStack options before first use.
 * With them, public fields are included and names are written in camelCase for every ServiceStack
 * serialization in the process.
 */
using ServiceStack.Text;
using ServiceStack;

namespace Talvador.Core
{
    public static class JsonHelper
    {

        static JsonHelper()
        {
			ServiceStack.Text.JsConfig.IncludePublicFields = true;
            ServiceStack.Text.JsConfig.EmitCamelCaseNames = true;
        }

        public static string Serialize(object obj)
        {
            return JsonSerializer.SerializeToString(obj);
        }

        public static T Deserialize<T>(string json)
        {
            return JsonSerializer.DeserializeFromString<T>(json);
        }

        public static T OpenFromFile<T>(string fileName) where T : class
        {
            string jsonFilePath = System.IO.Path.Combine(FileHelper.GetCachesDirectory(), fileName);

            // A missing file gives null rather than an exception.
            if (!FileHelper.FileExists(jsonFilePath))
                return null;

            return JsonHelper.Deserialize<T>(FileHelper.ReadFile(jsonFilePath));
        }

		public static void SaveToFile(object t, string fileName)
		{

			string dataPath = System.IO.Path.Combine(FileHelper.GetCachesDirectory(), fileName);

			FileHelper.WriteAllBytes(dataPath, Serialize(t));
		}
    }
}
