// Stand-in for the UnityChef IOHelper utility: objects saved to and loaded from JSON files through Json.NET with the project's JsonPrivateResolver.
using System.IO;
using Newtonsoft.Json;

namespace UnityChef
{
    public static class IOHelper
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new JsonPrivateResolver(),
            Formatting = Formatting.Indented
        };

        public static void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        public static bool IsFileExists(string path)
        {
            return File.Exists(path);
        }

        public static void SetData(string path, object obj)
        {
            File.WriteAllText(path, JsonConvert.SerializeObject(obj, settings));
        }

        public static object GetData(string path, System.Type type)
        {
            return JsonConvert.DeserializeObject(File.ReadAllText(path), type, settings);
        }
    }
}
