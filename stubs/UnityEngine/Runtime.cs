// Stand-in for the Unity engine (not Unity's code): time, input, logging, application, saving,
// scenes, physics, camera, animation, audio and the other components the scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return Engine.FrameTime; } }
        public static float time { get; internal set; }
    }

    public static class Input
    {
        static bool keyPending;
        static readonly Dictionary<string, float> pendingAxes = new Dictionary<string, float>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool anyKeyDown { get; private set; }

        /// <summary>
        /// Any axis name not given through SetAxis for this frame reads 0 in this stub, while Unity
        /// throws for a name not defined in its input settings.
        /// </summary>
        public static float GetAxisRaw(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }

        /// <summary>Host: a key or tap, seen as anyKeyDown during the next frame only.</summary>
        public static void PressKey() { keyPending = true; }

        /// <summary>Host: an axis value for the next frame only.</summary>
        public static void SetAxis(string axisName, float value) { pendingAxes[axisName] = value; }

        internal static void BeginFrame()
        {
            anyKeyDown = keyPending;
            keyPending = false;
            foreach (KeyValuePair<string, float> axis in pendingAxes) axes[axis.Key] = axis.Value;
            pendingAxes.Clear();
        }

        internal static void EndFrame() { anyKeyDown = false; axes.Clear(); }

        internal static void Clear() { keyPending = false; pendingAxes.Clear(); EndFrame(); }
    }

    public class Logger
    {
        public bool logEnabled = true;
    }

    public static class Debug
    {
        public static readonly Logger unityLogger = new Logger();

        public static void Log(object message)
        {
            if (unityLogger.logEnabled) Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>Raised by Quit; the host ends on it.</summary>
        public static event Action quitting;

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-game");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void LoadLevel(int index) { Engine.LoadScene(index); }

        /// <summary>
        /// Unlike Unity's Quit, nothing stops here: only the quitting listeners run.
        /// </summary>
        public static void Quit() { if (quitting != null) quitting(); }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// System.Text.Json with fields included also writes and reads public properties, which
        /// Unity's JsonUtility skips.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }

        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>A box centred on its object, 1x1 unless set.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 position { get { return transform.position; } }

        /// <summary>Takes effect at the next physics step.</summary>
        public void MovePosition(Vector2 position) { Physics2D.moves[this] = position; }
    }

    public static class Physics2D
    {
        internal static readonly Dictionary<Rigidbody2D, Vector2> moves = new Dictionary<Rigidbody2D, Vector2>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        static List<BoxCollider2D> Boxes()
        {
            // Only enabled BoxCollider2D boxes, axis-aligned and unscaled, take part in this
            // stub's casts and triggers, while Unity tests every 2D collider shape with its
            // rotation and scale.
            return new List<BoxCollider2D>(Array.FindAll(Object.FindObjectsOfType<BoxCollider2D>(), box => box.enabled));
        }

        /// <summary>The nearest box on a layer in the mask that the segment touches.</summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (BoxCollider2D box in Boxes())
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
                Vector2 centre = box.transform.position;
                float enter = 0f, leave = 1f;
                if (Slab(start.x, end.x - start.x, centre.x - box.size.x / 2, centre.x + box.size.x / 2, ref enter, ref leave)
                    && Slab(start.y, end.y - start.y, centre.y - box.size.y / 2, centre.y + box.size.y / 2, ref enter, ref leave)
                    && enter < nearest)
                {
                    nearest = enter;
                    hit.collider = box;
                }
            }
            return hit;
        }

        static bool Slab(float from, float delta, float min, float max, ref float enter, ref float leave)
        {
            if (Math.Abs(delta) < 1e-9f) return from >= min && from <= max;
            float t0 = (min - from) / delta, t1 = (max - from) / delta;
            if (t0 > t1) { float swap = t0; t0 = t1; t1 = swap; }
            enter = Math.Max(enter, t0);
            leave = Math.Min(leave, t1);
            return enter <= leave;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            float w = Math.Min(pa.x + a.size.x / 2, pb.x + b.size.x / 2) - Math.Max(pa.x - a.size.x / 2, pb.x - b.size.x / 2);
            float h = Math.Min(pa.y + a.size.y / 2, pb.y + b.size.y / 2) - Math.Max(pa.y - a.size.y / 2, pb.y - b.size.y / 2);
            return w > 1e-5f && h > 1e-5f;
        }

        /// <summary>Applies pending moves, then sends OnTriggerEnter2D to pairs that began to overlap.</summary>
        internal static void Step()
        {
            foreach (KeyValuePair<Rigidbody2D, Vector2> move in new List<KeyValuePair<Rigidbody2D, Vector2>>(moves))
                if (move.Key) move.Key.transform.position = new Vector3(move.Value.x, move.Value.y, move.Key.transform.position.z);
            moves.Clear();
            List<BoxCollider2D> boxes = Boxes();
            HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            List<(BoxCollider2D, BoxCollider2D)> entered = new List<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    bool pair = (a.isTrigger && b.GetComponent<Rigidbody2D>() != null) || (b.isTrigger && a.GetComponent<Rigidbody2D>() != null);
                    if (!pair || a.gameObject == b.gameObject || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) entered.Add((a, b));
                }
            touching = now;
            // This stub sends only OnTriggerEnter2D, while Unity also sends OnTriggerStay2D and
            // OnTriggerExit2D.
            foreach ((BoxCollider2D a, BoxCollider2D b) in entered)
            {
                SendTrigger(a.gameObject, b);
                SendTrigger(b.gameObject, a);
            }
        }

        static void SendTrigger(GameObject go, Collider2D other)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.enabled) Engine.Send(mb, "OnTriggerEnter2D", other);
        }

        internal static void Clear() { moves.Clear(); touching.Clear(); }
    }

    /// <summary>Orthographic; the screen is 1280x720.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect { get { return 1280f / 720f; } }

        public static Camera main
        {
            get
            {
                return Array.Find(FindObjectsOfType<Camera>(), cam => cam.CompareTag("MainCamera") && cam.enabled);
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 delta = position - transform.position;
            return new Vector3(640f + delta.x / (orthographicSize * aspect) * 640f, 360f + delta.y / orthographicSize * 360f, delta.z);
        }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip;
    }

    /// <summary>Records triggers; reports the clip the host gave it.</summary>
    public class Animator : Behaviour
    {
        public AnimationClip currentClip;
        public List<string> triggers = new List<string>();

        public void SetTrigger(string name) { triggers.Add(name); }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            return currentClip == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { clip = currentClip } };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Here isPlaying stays true until Stop, while in Unity it turns false once a non-looping
        /// clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

    public class CanvasRenderer : Component
    {
        internal Color color = Color.white;
        public Color GetColor() { return color; }
    }

    /// <summary>No Android here: the calls are only logged.</summary>
    public class AndroidJavaObject
    {
        protected readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }
        public T GetStatic<T>(string fieldName)
        {
            Debug.Log("AndroidJavaObject " + className + ".GetStatic(" + fieldName + ")");
            return default(T);
        }
        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaObject " + className + ".CallStatic(" + methodName + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Engine.LoadScene(sceneBuildIndex); }
    }
}
