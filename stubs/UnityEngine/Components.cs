// Stand-in for Unity's engine (UnityEngine): physics, audio, light and render components, assets and
// the small static services (Screen, Time, Input, Application, PlayerPrefs, Resources, Debug).
// Components keep their fields and nothing simulates: the host moves objects and delivers contacts.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { }
    public class Font : Object { }
    public class GUISkin : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        private readonly Dictionary<string, object> mProperties = new Dictionary<string, object>();

        /// <summary>
        /// The value is only stored: SetColor("_Color", c) leaves color unchanged here, while in
        /// Unity material.color is that same property.
        /// </summary>
        public void SetColor(string propertyName, Color value) { mProperties[propertyName] = value; }
        public void SetFloat(string propertyName, float value) { mProperties[propertyName] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = { new Material() };
        public Material material { get { return materials[0]; } }
        public Material sharedMaterial { get { return materials[0]; } }
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }
        public Collider collider { get; private set; }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public float drag;
        public Vector3 velocity;
        public Vector3 centerOfMass;
        private bool mSleeping;

        public Vector3 worldCenterOfMass { get { return transform.position + transform.rotation * centerOfMass; } }
        public void Sleep() { mSleeping = true; }
        public bool IsSleeping() { return mSleeping; }
    }

    public struct WheelFrictionCurve
    {
        public float extremumSlip;
    }

    public class WheelCollider : Collider
    {
        public float motorTorque;
        public float brakeTorque;
        public float steerAngle;
        public float rpm;
        public WheelFrictionCurve forwardFriction;

        /// <summary>
        /// Unity derives the pose from the wheel's simulated suspension and spin; this stub gives
        /// the transform's position and turns it only by steerAngle.
        /// </summary>
        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.position;
            quat = transform.rotation * Quaternion.Euler(0, steerAngle, 0);
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public bool loop;
        public bool mute;

        /// There is no sound device here.
        public void Play() { }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;

        /// <summary>
        /// Unity plans a path and the agent then moves along it; this stub stores the target,
        /// returns true, and nothing moves.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }

    public static class RenderSettings
    {
        public static Color ambientLight = Color.gray;
    }

    public enum ScreenOrientation { Landscape }

    public static class Screen
    {
        public static int width { get { return UnityPlayer.width; } }
        public static int height { get { return UnityPlayer.height; } }
        public static ScreenOrientation orientation = ScreenOrientation.Landscape;
    }

    public static class Time
    {
        public static float deltaTime { get { return UnityPlayer.deltaTime; } }
        public static float time { get { return UnityPlayer.time; } }
        public static float timeSinceLevelLoad { get { return UnityPlayer.timeSinceLevelLoad; } }
        public static float timeScale = 1;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None, Escape }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    /// Touches and keys are set by the host for each frame; positions are in pixels from the bottom left.
    public static class Input
    {
        public static Touch[] touches { get { return UnityPlayer.touches.ToArray(); } }
        public static int touchCount { get { return UnityPlayer.touches.Count; } }

        public static Vector3 mousePosition
        {
            get
            {
                if (UnityPlayer.touches.Count == 0) return Vector3.zero;
                Vector2 first = UnityPlayer.touches[0].position;
                return new Vector3(first.x, first.y, 0);
            }
        }

        public static bool GetKeyDown(KeyCode key) { return UnityPlayer.keys.Contains(key); }
    }

    /// The stand-in loads at the end of the frame, so the operation is done as soon as it is asked.
    public class AsyncOperation
    {
        /// <summary>
        /// Both values are fixed here, while Unity's report the load as it proceeds.
        /// </summary>
        public bool isDone { get { return true; } }
        public float progress { get { return 1; } }
    }

    public static class Application
    {
        public static string loadedLevelName { get { return UnityPlayer.loadedLevelName; } }

        public static void LoadLevel(string name) { UnityPlayer.pendingLevel = name; }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            LoadLevel(UnityPlayer.SceneName(index));
            return new AsyncOperation();
        }

        public static void Quit() { UnityPlayer.quit = true; }
    }

    /// Kept in memory for the run.
    public static class PlayerPrefs
    {
        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return UnityPlayer.prefs.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { UnityPlayer.prefs[key] = value; }
        public static void Save() { }
    }

    /// Finds the blank placeholders in Resources/ beside the program, typed by their extension.
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path);
            Object asset = null;
            if (File.Exists(file + ".png")) asset = new Texture2D();
            else if (File.Exists(file + ".wav")) asset = new AudioClip();
            else if (File.Exists(file + ".ttf")) asset = new Font();
            if (asset != null) asset.name = path;
            return asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { UnityPlayer.output.WriteLine(message); }
    }
}
