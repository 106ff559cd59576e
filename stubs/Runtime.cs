// Stand-in for Unity's runtime services and components (not Unity's code): Time, Screen,
// PlayerPrefs (ints kept in a file in the working folder), Resources, Application, the Android
// plugin bridge, AudioSource, SpriteRenderer, BoxCollider2D, Sprite and WaitForSeconds. What the
// device would do (sound, open a URL, call Java) goes to Engine.log.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => Engine.FrameTime;
        /// <summary>
        /// Both values are the same frame time here, whereas in Unity deltaTime is scaled by
        /// Time.timeScale and this one is not.
        /// </summary>
        public static float unscaledDeltaTime => Engine.FrameTime;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 here; Unity's Screen.width gives the current screen's width in pixels.
        /// </summary>
        public static int width => 1080;
    }

    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values() => values ??= System.IO.File.Exists(File)
            ? System.IO.File.ReadAllLines(File).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values().TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            // Each SetInt rewrites the whole file at once, while Unity keeps changes in memory
            // until PlayerPrefs.Save or quit.
            System.IO.File.WriteAllLines(File, values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, int>();
            System.IO.File.Delete(File);
        }
    }

    public static class Resources
    {
        public static Object Load(string path) => Engine.prefabs.TryGetValue(path, out Object prefab) ? prefab : null;
    }

    public static class Application
    {
        public static void OpenURL(string url) => Engine.log.Add("Application.OpenURL " + url);
    }

    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className, params object[] args) => this.className = className;

        public void CallStatic(string methodName, params object[] args) =>
            Engine.log.Add("AndroidJavaObject " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Every clip counts as half a second long here, whereas Unity's isPlaying follows the real
        /// clip's length.
        /// </summary>
        const double ClipLength = 0.5;
        double playedAt;
        bool playing;

        public bool loop;

        public bool isPlaying => playing && (loop || Engine.time - playedAt < ClipLength);

        public void Play()
        {
            playing = true;
            playedAt = Engine.time;
            Engine.log.Add("sound " + name);
        }

        public void Stop()
        {
            if (isPlaying)
            {
                Engine.log.Add("stopped " + name);
            }
            playing = false;
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public Color color = new Color(1, 1, 1, 1);
        public bool enabled = true;
    }

    public class BoxCollider2D : Behaviour
    {
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame; null is ignored.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName ?? Engine.sceneToLoad;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        /// <summary>A tap delivered to a sprite is never over the UI here.</summary>
        public bool IsPointerOverGameObject() => false;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public bool raycastTarget = true;
    }

    public class Text : Graphic
    {
    }

    public class Image : Graphic
    {
    }
}
