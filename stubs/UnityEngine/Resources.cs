// Stand-in for the Unity engine's Resources.Load: reads Resources/<name>.* beside the program. A
// .prefab is a plain text view (a line per object: its path below the root, "." for the root, and
// the names of its components) and becomes a GameObject tree outside the scene; a .wav becomes an
// AudioClip and a .png a Texture, each named after the file.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            string file = Directory.Exists(folder) ? Array.Find(Directory.GetFiles(folder), f => Path.GetFileNameWithoutExtension(f) == path) : null;
            if (file == null)
            {
                return null;
            }
            byte[] data = File.ReadAllBytes(file);
            switch (Path.GetExtension(file))
            {
                case ".prefab":
                    return LoadPrefab(path, File.ReadAllLines(file));
                case ".wav":
                    // Length is the size of the data chunk over the byte rate.
                    return new AudioClip { name = path, length = (float)BitConverter.ToInt32(data, 40) / BitConverter.ToInt32(data, 28) };
                case ".png":
                    return new Texture { name = path, width = BigEndian(data, 16), height = BigEndian(data, 20) };
            }
            return null;
        }

        static int BigEndian(byte[] data, int at)
        {
            return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3];
        }

        static GameObject LoadPrefab(string name, string[] lines)
        {
            GameObject root = new GameObject(name, false);
            foreach (string line in lines)
            {
                string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#"))
                {
                    continue;
                }
                Transform node = root.transform;
                if (words[0] != ".")
                {
                    foreach (string part in words[0].Split('/'))
                    {
                        Transform child = node.Find(part);
                        if (child == null)
                        {
                            child = new GameObject(part, false).transform;
                            child.SetParentQuiet(node);
                        }
                        node = child;
                    }
                }
                for (int i = 1; i < words.Length; i++)
                {
                    Type type = typeof(Resources).Assembly.GetType(words[i]) ?? typeof(Resources).Assembly.GetType("UnityEngine." + words[i]);
                    if (type == null)
                    {
                        throw new InvalidDataException(name + ": no component named " + words[i]);
                    }
                    node.gameObject.AddComponent(type);
                }
            }
            return root;
        }
    }
}
