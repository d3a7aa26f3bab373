// Stand-in for UnityEngine.Resources (Unity is not available here): reads Resources/<folder>/ beside the running
// program. A .json file is a prefab, {"Component": {"field": value}}; any other file loads as a Sprite.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        public static T[] LoadAll<T>(string path)
        {
            var found = new List<T>();
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(folder)) return found.ToArray();
            foreach (var file in Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal))
            {
                string name = Path.GetFileNameWithoutExtension(file);
                // Any file other than .json becomes a Sprite named for the file, with no texture,
                // where Unity would load the image itself.
                object loaded = new Sprite { name = name };
                if (file.EndsWith(".json"))
                {
                    var prefab = new GameObject(name) { asset = true };
                    using (var json = JsonDocument.Parse(File.ReadAllText(file)))
                    {
                        foreach (var part in json.RootElement.EnumerateObject())
                        {
                            // Picks the first loaded Component type whose simple name is the JSON
                            // key; no match throws.
                            var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                                .First(t => t.Name == part.Name && typeof(Component).IsAssignableFrom(t));
                            var component = prefab.GetComponent(type) ?? prefab.AddComponent(type);
                            foreach (var field in part.Value.EnumerateObject())
                            {
                                var info = type.GetField(field.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                                info.SetValue(component, Read(field.Value, info.FieldType));
                            }
                        }
                    }
                    loaded = typeof(T) == typeof(GameObject) ? prefab : (object)prefab.GetComponent(typeof(T));
                }
                if (loaded is T t) found.Add(t);
            }
            return found.ToArray();
        }

        static object Read(JsonElement value, Type type)
        {
            if (type.IsArray)
            {
                var items = value.EnumerateArray().ToArray();
                var array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) array.SetValue(Read(items[i], type.GetElementType()), i);
                return array;
            }
            if (type.IsEnum) return Enum.Parse(type, value.GetString());
            if (type == typeof(string)) return value.GetString();
            if (type == typeof(bool)) return value.GetBoolean();
            return Convert.ChangeType(value.GetDouble(), type);
        }
    }
}
