// Stand-in for SaveGameFree (BayatGames.SaveGameFree): each save is a JSON file under Application.persistentDataPath.
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace BayatGames.SaveGameFree
{
    public static class SaveGame
    {
        static string PathOf(string identifier) { return Path.Combine(Application.persistentDataPath, identifier); }

        public static void Save<T>(string identifier, T obj)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(PathOf(identifier)));
            File.WriteAllText(PathOf(identifier), JsonSerializer.Serialize(obj));
        }

        /// <summary>
        /// The default value of T when nothing is saved under the identifier.
        /// </summary>
        public static T Load<T>(string identifier)
        {
            return Exists(identifier) ? JsonSerializer.Deserialize<T>(File.ReadAllText(PathOf(identifier))) : default(T);
        }

        public static bool Exists(string identifier) { return File.Exists(PathOf(identifier)); }

        public static void Delete(string identifier) { File.Delete(PathOf(identifier)); }
    }
}
