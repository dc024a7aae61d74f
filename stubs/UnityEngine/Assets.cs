// Stand-in for the Unity engine: renderers, text, sound, assets under Resources/ and scene loading.
using System;
using System.IO;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Sprite : Object
    {
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>Plays nothing aloud: a clip counts as playing for its length of game time.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float playedAt;
        bool played;

        public bool isPlaying { get { return played && clip != null && Time.time < playedAt + clip.length; } }

        public void Play()
        {
            played = true;
            playedAt = Time.time;
        }
    }

    public class Animator : Behaviour
    {
    }

    public static class Resources
    {
        /// <summary>A Sprite or an AudioClip named after the file of that path under Resources/, whatever its extension; null when there is none.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length == 0) return null;
            string name = Path.GetFileNameWithoutExtension(files[0]);
            if (typeof(T) == typeof(AudioClip))
                return new AudioClip { name = name, length = WavLength(File.ReadAllBytes(files[0])) } as T;
            return new Sprite { name = name } as T;
        }

        // The data chunk's size over the byte rate in the format chunk.
        static float WavLength(byte[] wav)
        {
            int byteRate = BitConverter.ToInt32(wav, 28);
            for (int at = 12; at + 8 <= wav.Length; at += 8 + BitConverter.ToInt32(wav, at + 4))
                if (System.Text.Encoding.ASCII.GetString(wav, at, 4) == "data")
                    return (float)BitConverter.ToInt32(wav, at + 4) / byteRate;
            return 0;
        }
    }

    public static class Application
    {
        /// <summary>The folder named by PERSISTENT_DATA_PATH, else ~/.local/share/BikeRace.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "BikeRace");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadLevel(string name) { Host.pendingScene = name; }
    }
}
