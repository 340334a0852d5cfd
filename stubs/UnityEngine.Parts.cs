// Stand-in for the engine's components and services that the scripts use. No physics solver,
// renderer, audio device or sensor is rebuilt: each keeps its state plainly, and the host reports
// contacts, taps and tilt (see Host.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;

        // Gravity, then motion; contacts are not solved.
        internal void Step(float dt)
        {
            velocity.y -= 9.81f * gravityScale * dt;
            transform.position += (Vector3)(velocity * dt);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Vector2 relativeVelocity { get; internal set; }
    }

    public static class Input
    {
        public static Vector3 acceleration { get; internal set; }
        public static Vector3 mousePosition { get; internal set; }
    }

    public class Camera : Behaviour
    {
        public static Camera main => World.Live<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

        // The screen of this stand-in is laid on the world: a tap's position is its world position.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Vector2 size = Vector2.one;
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [NonSerialized] internal readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name) => triggers.Add(name);
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class AudioClip : Object
    {
        public float length { get; }

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    // A clip plays for its length in real time, or until stopped when the source loops.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        [NonSerialized] bool playing;
        [NonSerialized] float startedAt;

        // The last clip that Play or PlayOneShot started: the stand-in's record of what was heard.
        public AudioClip lastClip { get; private set; }

        public bool isPlaying => playing && (loop || clip == null || World.realtime - startedAt < clip.length);

        public void Play()
        {
            playing = true;
            startedAt = World.realtime;
            lastClip = clip;
        }

        public void Stop() => playing = false;

        public void PlayOneShot(AudioClip clip, float volumeScale) => lastClip = clip;
    }

    public class ParticleSystem : Component
    {
        bool unscaledTime;

        public MainModule main => new MainModule(this);

        // Written through to its system, as Unity's module structs are.
        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) => this.system = system;
            public bool useUnscaledTime { get => system.unscaledTime; set => system.unscaledTime = value; }
        }
    }

    public static class Resources
    {
        // A Sprite named after the file where Assets/Resources/<path>.png stands beside the program.
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(Application.dataPath, "Resources", path + ".png");
            return typeof(T) == typeof(Sprite) && File.Exists(file) ? (T)(Object)new Sprite(Path.GetFileNameWithoutExtension(file)) : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        static string persistent;

        // A writable folder, made when it is first asked for or set; the host may point it elsewhere.
        public static string persistentDataPath
        {
            get => persistent ??= Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "PersistentData")).FullName;
            set => persistent = Directory.CreateDirectory(value).FullName;
        }

        public static string dataPath => Path.Combine(AppContext.BaseDirectory, "Assets");

        public static int targetFrameRate { get; set; } = -1;
    }

    // Saved in a file in persistentDataPath, so that the values outlive the program.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string loadedFrom;

        static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, object> Values()
        {
            if (loadedFrom == File) return values;
            loadedFrom = File;
            values.Clear();
            if (System.IO.File.Exists(File))
                foreach (string[] line in System.IO.File.ReadAllLines(File).Select(l => l.Split('\t')))
                    values[line[0]] = line[1] == "i" ? int.Parse(line[2], CultureInfo.InvariantCulture) : (object)float.Parse(line[2], CultureInfo.InvariantCulture);
            return values;
        }

        static void Set(string key, object value)
        {
            Values()[key] = value;
            System.IO.File.WriteAllLines(File, values.Select(p => string.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}", p.Key, p.Value is int ? "i" : "f", p.Value)));
        }

        public static bool HasKey(string key) => Values().ContainsKey(key);
        public static int GetInt(string key) => Values().TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Values().TryGetValue(key, out object v) && v is float f ? f : 0;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
    }

    // Reads "jar:file://<dataPath>!/assets/<name>" from <dataPath>/StreamingAssets/<name>, the
    // folder that Android packs as the package's assets/.
    public class WWW
    {
        public bool isDone => true;
        public byte[] bytes { get; }

        public WWW(string url)
        {
            string prefix = "jar:file://" + Application.dataPath + "!/assets/";
            if (url.StartsWith(prefix)) bytes = File.ReadAllBytes(Path.Combine(Application.dataPath, "StreamingAssets", url.Substring(prefix.Length)));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Done at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => World.sceneToLoad = sceneBuildIndex;
    }
}
