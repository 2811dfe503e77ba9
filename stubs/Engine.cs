// Stand-in for the Unity engine (not the engine): time, input, camera, scenes, resources and the
// plain components src/ calls. Nothing is drawn or played; components hold what is set.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        public static int touchCount { get { return Host.touches.Count; } }
        public static Touch GetTouch(int index) { return Host.touches[index]; }
        public static Vector3 mousePosition { get { return Host.mousePosition; } }
        public static bool GetMouseButton(int button) { return button == 0 && Host.mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Host.mouseHeld && !Host.mouseWasHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !Host.mouseHeld && Host.mouseWasHeld; }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
    }

    public static class Application
    {
        public static string persistentDataPath { get { Directory.CreateDirectory(Host.dataPath); return Host.dataPath; } }
        public static bool CanStreamedLevelBeLoaded(string name) { return Host.buildScenes.Contains(name); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

        // Art is missing: a sprite is a blank placeholder named after its path. Prefabs are the
        // ones the host registered.
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(Sprite))
            {
                if (!sprites.TryGetValue(path, out Sprite s)) sprites[path] = s = new Sprite { name = path };
                return s as T;
            }
            return Host.prefabs.TryGetValue(path, out GameObject g) ? g as T : null;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Color backgroundColor;

        public static Camera main
        {
            get
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
                return null;
            }
        }

        public float aspect { get { return (float)Host.screenWidth / Host.screenHeight; } }

        // Orthographic: the view is 2*size high and 2*size*aspect wide, centred on the camera.
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, c.y + (v.y - 0.5f) * 2 * orthographicSize, c.z + v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            return ViewportToWorldPoint(new Vector3(s.x / Host.screenWidth, s.y / Host.screenHeight, s.z));
        }
    }

    public class Sprite : Object { }

    public class Material : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class AudioSource : Behaviour
    {
        public int playCount;
        public void Play() { playCount++; }
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public string playing;
        public void SetInteger(string name, int value) { integers[name] = value; }
        public int GetInteger(string name) { return integers.TryGetValue(name, out int v) ? v : 0; }
        public void Play(string stateName, int layer, float normalizedTime) { playing = stateName; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour { }

    public enum VerticalWrapMode { Truncate, Overflow }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Host.Load(sceneName); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { Host.Load(sceneName); return new AsyncOperation(); }
        public static Scene GetActiveScene() { return new Scene { name = Host.sceneName }; }
    }
}

namespace UnityEngine
{
    public class AsyncOperation { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize = 14;
        public VerticalWrapMode verticalOverflow;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public readonly UnityEngine.Events.UnityEvent onClick = new UnityEngine.Events.UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void Invoke() { foreach (UnityAction a in calls.ToArray()) a(); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public Vector2 pressPosition;
    }

    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}

// Imported by src/ files that call nothing from them.
namespace UnityEngine.Rendering { }
namespace SimpleInputNamespace { }
