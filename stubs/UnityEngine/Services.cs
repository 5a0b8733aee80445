// Stands in for the Unity engine (not the engine itself): time, input, camera, log, resources,
// layers, application, scenes, UI, sound, sprites and the attributes the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float fixedDeltaTime = 0.02f;
        /// <summary>
        /// Always the fixed step here, even outside FixedUpdate, unlike Unity, where deltaTime
        /// outside FixedUpdate is the time since the last frame.
        /// </summary>
        public static float deltaTime => fixedDeltaTime;
    }

    public enum KeyCode { None, Escape }

    /// <summary>Set by the host before each frame.</summary>
    public static class Input
    {
        public static readonly HashSet<string> buttons = new HashSet<string>(), buttonsDown = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        public static bool GetButton(string name) => buttons.Contains(name);
        public static bool GetButtonDown(string name) => buttonsDown.Contains(name);
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0f;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    /// <summary>An orthographic camera.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public int pixelWidth = 800, pixelHeight = 600;

        public static Camera main => Engine.All().FirstOrDefault(g => g.tag == "MainCamera")?.GetComponent<Camera>();

        /// <summary>
        /// Ignores the camera's rotation, unlike Unity.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3(
            (p.x / pixelWidth * 2f - 1f) * orthographicSize * pixelWidth / pixelHeight,
            (p.y / pixelHeight * 2f - 1f) * orthographicSize, p.z);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Resources
    {
        /// <summary>The prefabs the host registers by name.</summary>
        public static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        public static Object Load(string path) => prefabs.TryGetValue(path, out var o) ? o : null;
    }

    public static class LayerMask
    {
        /// <summary>The built-in layers; the host adds its user layers.</summary>
        public static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            ["Default"] = 0, ["TransparentFX"] = 1, ["Ignore Raycast"] = 2, ["Water"] = 4, ["UI"] = 5
        };
        public static int NameToLayer(string name) => layers.TryGetValue(name, out var l) ? l : -1;
    }

    public static class Application
    {
        /// <summary>Read by the host, whose loop ends once it is set.</summary>
        public static bool quitting;
        public static void Quit() => quitting = true;
        public static bool isLoadingLevel => SceneManagement.SceneManager.pending >= 0;
    }

    public class AudioClip : Object { }

    public static class AudioSource
    {
        /// <summary>
        /// Only prints a line naming the clip and the point, unlike Unity, which creates a
        /// temporary object that plays the clip and then destroys it.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine($"sound {clip.name} at {position}");
    }

    public class SpriteRenderer : Component
    {
        public int sortingOrder;
    }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type argument is dropped, so nothing adds the required component, unlike Unity,
        /// which adds it along with the component that carries the attribute.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>The host's scene builders in build order.</summary>
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static int active = -1;
        internal static int pending = -1;

        public static void LoadScene(string name) => LoadScene(scenes.FindIndex(s => s.name == name));

        /// <summary>Carried out at the end of the frame.</summary>
        public static void LoadScene(int buildIndex)
        {
            if (buildIndex < 0 || buildIndex >= scenes.Count) Debug.Log("No scene at build index " + buildIndex);
            else pending = buildIndex;
        }

        public static Scene GetActiveScene() => new Scene { buildIndex = active, name = active < 0 ? null : scenes[active].name };

        internal static void Finish()
        {
            if (pending < 0) return;
            Engine.Unload();
            active = pending;
            scenes[active].build();
            pending = -1;
            Engine.Awaken();
        }
    }
}
