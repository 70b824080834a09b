// Stand-in for the Unity engine (UnityEngine): Resources.Load of prefabs kept as plain JSON and of blank sprites, and the copying of hierarchies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Sprite : Object { }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load<Object>(path); }

        /// <summary>
        /// Reads Resources/&lt;path&gt;.json as a prefab, or takes Resources/&lt;path&gt;.png as a blank
        /// sprite. Each asset is read once; null when there is none of the asked type.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            Object asset;
            if (!loaded.TryGetValue(path, out asset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
                // When both a .json and a .png exist for the path, only the prefab is kept, so
                // Load<Sprite> then gives null; Unity returns the asset of the requested type that
                // it finds at the path.
                if (File.Exists(file + ".json"))
                    asset = Prefab.Read(JsonDocument.Parse(File.ReadAllText(file + ".json")).RootElement);
                else if (File.Exists(file + ".png"))
                    asset = new Sprite { name = Path.GetFileName(path) };
                loaded[path] = asset;
            }
            return asset as T;
        }
    }

    /// <summary>
    /// A prefab file is one object: "name", "active", "layer", "tag", "position" and "scale" as
    /// [x, y, z], "components" (each a "type" name with public "fields") and "children". A field
    /// that refers to an object is {"res": resource path} or {"child": path from the prefab's root}.
    /// </summary>
    static class Prefab
    {
        internal static GameObject Read(JsonElement root)
        {
            var refs = new List<Action<GameObject>>();
            GameObject go = Build(root, refs);
            foreach (var resolve in refs)
                resolve(go);
            return go;
        }

        static GameObject Build(JsonElement e, List<Action<GameObject>> refs)
        {
            JsonElement v;
            var go = new GameObject(e.TryGetProperty("name", out v) ? v.GetString() : "GameObject", false);
            if (e.TryGetProperty("active", out v))
                go.SetActive(v.GetBoolean());
            if (e.TryGetProperty("layer", out v))
                go.layer = v.GetInt32();
            if (e.TryGetProperty("tag", out v))
                go.tag = v.GetString();
            if (e.TryGetProperty("position", out v))
                go.transform.localPosition = (Vector3)Value(v, typeof(Vector3), null);
            if (e.TryGetProperty("scale", out v))
                go.transform.localScale = (Vector3)Value(v, typeof(Vector3), null);
            if (e.TryGetProperty("components", out v))
            {
                foreach (JsonElement c in v.EnumerateArray())
                {
                    Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(c.GetProperty("type").GetString())).First(t => t != null);
                    Component comp = go.AddComponent(type);
                    JsonElement fields;
                    if (!c.TryGetProperty("fields", out fields))
                        continue;
                    foreach (JsonProperty p in fields.EnumerateObject())
                    {
                        FieldInfo f = type.GetField(p.Name);
                        JsonElement value = p.Value;
                        refs.Add(root => f.SetValue(comp, Value(value, f.FieldType, root)));
                    }
                }
            }
            if (e.TryGetProperty("children", out v))
                foreach (JsonElement c in v.EnumerateArray())
                    Build(c, refs).transform.SetParent(go.transform, false);
            return go;
        }

        static object Value(JsonElement v, Type type, GameObject root)
        {
            JsonElement r;
            if (typeof(Object).IsAssignableFrom(type))
            {
                bool res = v.TryGetProperty("res", out r);
                string child = res ? null : v.GetProperty("child").GetString();
                GameObject target = res ? Resources.Load<GameObject>(r.GetString())
                    : string.IsNullOrEmpty(child) ? root : root.transform.Find(child).gameObject;
                return type == typeof(GameObject) ? target : (object)target.GetComponent(type);
            }
            if (type == typeof(Vector3) || type == typeof(Color))
            {
                float[] n = v.EnumerateArray().Select(x => x.GetSingle()).ToArray();
                return type == typeof(Vector3) ? (object)new Vector3(n[0], n[1], n[2]) : new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f);
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (JsonElement item in v.EnumerateArray())
                    list.Add(Value(item, type.GetGenericArguments()[0], root));
                return list;
            }
            return JsonSerializer.Deserialize(v.GetRawText(), type);
        }

        /// <summary>
        /// Copies a hierarchy without waking it. The copies' public fields take the originals'
        /// values, with references into the hierarchy pointed at the copies; lists are copied, and
        /// events start with no listeners, as run-time listeners are not copied in Unity.
        /// </summary>
        internal static GameObject Clone(GameObject src, Dictionary<Object, Object> map)
        {
            var fields = new List<KeyValuePair<Component, Component>>();
            GameObject copy = Copy(src, map, fields);
            foreach (var pair in fields)
            {
                // Only public, non-readonly instance fields are copied here; Unity's Instantiate
                // also copies private fields marked with SerializeField.
                foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (!f.IsInitOnly)
                        f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
                }
            }
            return copy;
        }

        static GameObject Copy(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> fields)
        {
            var go = new GameObject(src.name, false);
            map[src] = go;
            go.SetActive(src.activeSelf);
            go.layer = src.layer;
            go.tag = src.tag;
            go.isStatic = src.isStatic;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            map[src.transform] = go.transform;
            foreach (Component c in src.components.Skip(1))
            {
                Component cc = go.AddComponent(c.GetType());
                map[c] = cc;
                fields.Add(new KeyValuePair<Component, Component>(c, cc));
            }
            foreach (Transform child in src.transform.children)
                Copy(child.gameObject, map, fields).transform.SetParent(go.transform, false);
            return go;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object mapped;
            if (value is Object && map.TryGetValue((Object)value, out mapped))
                return mapped;
            // Every listener is dropped, persistent ones set in the Inspector included, whereas
            // Unity's Instantiate keeps the persistent listeners and drops only those added at run
            // time.
            if (value is UnityEvent)
                return Activator.CreateInstance(value.GetType());
            var list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                    copy.Add(Remap(item, map));
                return copy;
            }
            // Arrays and plain serializable class instances come back as the same reference, so
            // the copy shares them with the original; Unity's Instantiate gives the copy its own
            // arrays and nested objects.
            return value;
        }
    }
}
