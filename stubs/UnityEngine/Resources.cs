// Stand-in for the Unity engine: Resources, reading the game's Resources folder from the build
// output (prefabs in a plain text format, WAV clips), and PlayerPrefs kept in a file.
//
// A prefab file has one line per GameObject, children indented under their parent:
//   Name x,y,z Component Component{field=value;field="text"}
// Values are numbers, true/false, enum names, vectors and colours as comma lists, quoted strings
// with \n, or, for a GameObject field, the name of another object of the same prefab.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> sPrefabs = new Dictionary<string, GameObject>();

        private static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        /// <summary>A template outside the scene; null when there is none.</summary>
        public static Object Load(string path)
        {
            GameObject prefab;
            // Only a .prefab text file is looked up, so a path to a texture, sound or other asset
            // gives null here, where Unity would load it; a parsed prefab is kept by path and the
            // same object is returned on later calls.
            if (!sPrefabs.TryGetValue(path, out prefab))
            {
                string file = Path.Combine(Root, path + ".prefab");
                if (!File.Exists(file))
                    return null;
                sPrefabs[path] = prefab = ParsePrefab(File.ReadAllLines(file));
            }
            return prefab;
        }

        /// <summary>An AudioClip for each WAV file in the folder, named after the file.</summary>
        public static Object[] LoadAll(string path)
        {
            string folder = Path.Combine(Root, path);
            if (!Directory.Exists(folder))
                return new Object[0];
            // Only .wav files directly in the folder are returned, as AudioClips carrying just a
            // name and a length and sorted by file name, whereas Unity's LoadAll returns every
            // asset at the path, of any type.
            return Directory.GetFiles(folder, "*.wav").OrderBy(file => file, StringComparer.Ordinal)
                .Select(file => (Object)new AudioClip { name = Path.GetFileNameWithoutExtension(file), length = WavLength(file) })
                .ToArray();
        }

        private static float WavLength(string file)
        {
            using (var reader = new BinaryReader(File.OpenRead(file)))
            {
                reader.ReadBytes(12);
                int byteRate = 0;
                while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
                {
                    string chunk = Encoding.ASCII.GetString(reader.ReadBytes(4));
                    int size = reader.ReadInt32();
                    if (chunk == "fmt ")
                    {
                        reader.ReadBytes(8);
                        byteRate = reader.ReadInt32();
                        reader.ReadBytes(size - 12);
                    }
                    else if (chunk == "data")
                        return (float)size / byteRate;
                    else
                        reader.ReadBytes(size);
                }
                return 0;
            }
        }

        private static GameObject ParsePrefab(string[] lines)
        {
            var parents = new List<KeyValuePair<int, GameObject>>();
            var byName = new Dictionary<string, GameObject>();
            var references = new List<Action>();
            GameObject root = null;
            GameObject.sBuildingPrefab = true;
            try
            {
                foreach (string line in lines)
                {
                    string trimmed = line.Trim();
                    if (trimmed.Length == 0 || trimmed.StartsWith("#"))
                        continue;
                    int indent = line.Length - line.TrimStart().Length;
                    List<string> tokens = Split(trimmed, ' ');
                    var gameObject = new GameObject(tokens[0]);
                    parents.RemoveAll(parent => parent.Key >= indent);
                    if (parents.Count > 0)
                        gameObject.transform.parent = parents[parents.Count - 1].Value.transform;
                    else
                        root = gameObject;
                    gameObject.transform.localPosition = (Vector3)Parse(typeof(Vector3), tokens[1]);
                    foreach (string token in tokens.Skip(2))
                        AddComponent(gameObject, token, byName, references);
                    parents.Add(new KeyValuePair<int, GameObject>(indent, gameObject));
                    byName[gameObject.name] = gameObject;
                }
                references.ForEach(resolve => resolve());
            }
            finally
            {
                GameObject.sBuildingPrefab = false;
            }
            return root;
        }

        private static void AddComponent(GameObject gameObject, string token, Dictionary<string, GameObject> byName, List<Action> references)
        {
            int brace = token.IndexOf('{');
            string typeName = brace < 0 ? token : token.Substring(0, brace);
            // The assemblies built on the engine and those they reference, loaded or not yet.
            Type type = AppDomain.CurrentDomain.GetAssemblies()
                .Where(assembly => assembly.GetReferencedAssemblies().Any(reference => reference.Name == "UnityEngine"))
                .SelectMany(assembly => assembly.GetReferencedAssemblies().Select(Assembly.Load).Concat(new[] { assembly }))
                .Select(assembly => assembly.GetType(typeName) ?? assembly.GetType("UnityEngine." + typeName))
                .FirstOrDefault(t => t != null && typeof(Component).IsAssignableFrom(t));
            if (type == null)
                throw new InvalidOperationException("Unknown component in prefab: " + typeName);
            Component component = gameObject.GetComponent(type);
            if (component == null || component.GetType() != type)
                component = gameObject.AddComponent(type);
            if (brace < 0)
                return;
            foreach (string assignment in Split(token.Substring(brace + 1, token.Length - brace - 2), ';'))
            {
                int equals = assignment.IndexOf('=');
                FieldInfo field = type.GetField(assignment.Substring(0, equals), BindingFlags.Public | BindingFlags.Instance);
                string value = assignment.Substring(equals + 1);
                if (field.FieldType == typeof(GameObject))
                    references.Add(() => field.SetValue(component, byName[value]));
                else
                    field.SetValue(component, Parse(field.FieldType, value));
            }
        }

        /// <summary>Splits on the separator outside quotes and braces.</summary>
        private static List<string> Split(string text, char separator)
        {
            var parts = new List<string>();
            var current = new StringBuilder();
            bool quoted = false;
            int depth = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\\' && quoted)
                {
                    current.Append(c).Append(text[++i]);
                    continue;
                }
                if (c == '"')
                    quoted = !quoted;
                else if (!quoted && c == '{')
                    depth++;
                else if (!quoted && c == '}')
                    depth--;
                if (c == separator && !quoted && depth == 0)
                {
                    if (current.Length > 0)
                        parts.Add(current.ToString());
                    current.Clear();
                }
                else
                    current.Append(c);
            }
            if (current.Length > 0)
                parts.Add(current.ToString());
            return parts;
        }

        private static object Parse(Type type, string text)
        {
            if (type == typeof(string))
                return text.Substring(1, text.Length - 2).Replace("\\n", "\n").Replace("\\\"", "\"").Replace("\\\\", "\\");
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(bool))
                return bool.Parse(text);
            if (type == typeof(int))
                return int.Parse(text, CultureInfo.InvariantCulture);
            float[] f = text.Split(',').Select(part => float.Parse(part, CultureInfo.InvariantCulture)).ToArray();
            if (type == typeof(float))
                return f[0];
            if (type == typeof(Vector3))
                return new Vector3(f[0], f[1], f[2]);
            if (type == typeof(Color))
                return new Color(f[0], f[1], f[2], f.Length > 3 ? f[3] : 1);
            if (type == typeof(Rect))
                return new Rect(f[0], f[1], f[2], f[3]);
            throw new InvalidOperationException("Cannot read a " + type.Name + " from a prefab");
        }
    }

    /// <summary>
    /// Kept in a file, so that progress survives a restart: the path in the PLAYERPREFS_FILE
    /// environment variable, else playerprefs.txt under the user's application data folder.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> sValues;

        private static string FilePath
        {
            get
            {
                return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", "playerprefs.txt");
            }
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (sValues != null)
                    return sValues;
                sValues = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] parts = line.Split(new[] { '\t' }, 3);
                        if (parts[1] == "int")
                            sValues[parts[0]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                        else if (parts[1] == "float")
                            sValues[parts[0]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
                        else
                            sValues[parts[0]] = parts[2].Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
                    }
                return sValues;
            }
        }

        private static void Set(string key, object value)
        {
            // Each set rewrites the whole file at once and creates its folder first if missing,
            // whereas Unity keeps changes in memory and writes them out on quit or
            // PlayerPrefs.Save.
            Values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllLines(FilePath, sValues.Select(pair =>
                pair.Key + "\t" + (pair.Value is int ? "int" : pair.Value is float ? "float" : "string") + "\t" +
                (pair.Value is string ? ((string)pair.Value).Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t")
                                      : Convert.ToString(pair.Value, CultureInfo.InvariantCulture))));
        }

        private static T Get<T>(string key, T defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
    }
}
