// Replacement for the save-game package (BayatGames.SaveGamePro): each key is a JSON file
// under Application.persistentDataPath/SaveGame; a Sprite is kept by its name.
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace BayatGames.SaveGamePro
{
    public static class SaveGame
    {
        static string PathOf(string identifier)
        {
            string folder = Path.Combine(Application.persistentDataPath, "SaveGame");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, identifier);
        }

        public static void Save<T>(string identifier, T value)
        {
            object stored = value is Object asset ? (object)asset.name : value;
            File.WriteAllText(PathOf(identifier), JsonSerializer.Serialize(stored));
        }

        public static T Load<T>(string identifier)
        {
            if (!Exists(identifier)) return default(T);
            string json = File.ReadAllText(PathOf(identifier));
            if (typeof(T) == typeof(Sprite)) return (T)(object)new Sprite(JsonSerializer.Deserialize<string>(json));
            return JsonSerializer.Deserialize<T>(json);
        }

        public static bool Exists(string identifier) { return File.Exists(PathOf(identifier)); }

        /// <summary>The stored text of a key, for the host's "save" command.</summary>
        public static string Raw(string identifier) { return Exists(identifier) ? File.ReadAllText(PathOf(identifier)) : null; }
    }
}
