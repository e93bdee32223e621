// Stand-in for the Unity engine (not Unity's code): the frame loop, messages, coroutines, Invoke,
// Destroy, scenes, prefabs and Instantiate, as the host drives them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Game time advances by this fixed step every frame, whatever the wall-clock time, unlike
        /// Unity, where the length of a frame varies; Run(1f) therefore always gives 60 frames.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        internal class Call
        {
            internal MonoBehaviour target; internal string method; internal double due;
            internal Call(MonoBehaviour target, string method, double due) { this.target = target; this.method = method; this.due = due; }
        }

        class Removal { internal GameObject target; internal double due; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Call> invokes = new List<Call>();
        static readonly List<Removal> removals = new List<Removal>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static List<GameObject> built;
        static int pendingLoad = -1;
        static bool inFrame;
        internal static double now;
        internal static int frame;

        /// <summary>Exceptions thrown by the scripts' messages: logged, and the game goes on, as in Unity.</summary>
        public static readonly List<Exception> errors = new List<Exception>();

        public static void RegisterScene(int index, Action builder) { builders[index] = builder; }

        /// <summary>Makes an object and its children an asset: outside every scene, never found or sent messages.</summary>
        public static void MarkPrefab(GameObject go)
        {
            go.prefab = true;
            foreach (GameObject g in Descendants(go))
            {
                objects.Remove(g);
                foreach (Component c in g.components)
                    if (c is MonoBehaviour mb) behaviours.Remove(mb);
            }
        }

        /// <summary>Runs a builder; the objects it made then get Awake and OnEnable, so it can set fields first.</summary>
        public static void Build(Action builder)
        {
            List<GameObject> outer = built;
            built = new List<GameObject>();
            List<GameObject> made = built;
            try { builder(); } finally { built = outer; }
            foreach (GameObject go in made)
                if (go.Alive && !go.IsPrefab && go.activeInHierarchy) Activate(go);
        }

        /// <summary>Forgets every object, call and scene, and sets the clock back (for a fresh start).</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear(); behaviours.Clear(); pendingStart.Clear(); coroutines.Clear();
            invokes.Clear(); removals.Clear(); builders.Clear(); errors.Clear();
            pendingLoad = -1; now = 0; frame = 0; inFrame = false;
            Application.loadedLevel = 0;
            Input.Clear();
            Physics2D.Clear();
        }

        public static void LoadScene(int index)
        {
            // Outside a frame the scene is replaced at once, and inside one the load waits until
            // the frame's end but still runs within the same Frame call, whereas Unity's LoadScene
            // finishes loading during the next frame.
            if (inFrame) pendingLoad = index;
            else DoLoad(index);
        }

        static void DoLoad(int index)
        {
            pendingLoad = -1;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.kept) DestroyNow(go);
            Removals();
            Application.loadedLevel = index;
            // An index with no registered builder throws KeyNotFoundException here, after the old
            // scene's objects are already gone, unlike Unity, which logs an error and keeps the
            // current scene.
            Build(builders[index]);
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.Alive && b.gameObject.activeInHierarchy) Send(b, "OnLevelWasLoaded", index);
            Removals();
        }

        /// <summary>One frame: time, physics, Start, Update, coroutines and Invoke, LateUpdate, Destroy, scene load.</summary>
        public static void Frame()
        {
            inFrame = true;
            frame++;
            now += FrameTime;
            Time.time = (float)now;
            Input.BeginFrame();
            Physics2D.Step();
            foreach (MonoBehaviour b in pendingStart.ToArray())
            {
                if (!Runnable(b) || b.started) continue;
                b.started = true;
                pendingStart.Remove(b);
                Send(b, "Start");
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && Runnable(b)) Send(b, "Update");
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.stopped && c.stepFrame < frame && now >= c.resumeAt - 1e-6) Step(c);
            coroutines.RemoveAll(c => c.stopped);
            foreach (Call call in invokes.ToArray())
            {
                if (now < call.due - 1e-6) continue;
                invokes.Remove(call);
                if (call.target.Alive) Send(call.target, call.method);
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && Runnable(b)) Send(b, "LateUpdate");
            Removals();
            Input.EndFrame();
            inFrame = false;
            if (pendingLoad >= 0) DoLoad(pendingLoad);
        }

        /// <summary>Runs frames for the given seconds of game time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Frame();
        }

        static bool Runnable(MonoBehaviour b)
        {
            return b.Alive && b.isEnabled && b.gameObject.activeInHierarchy;
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            if (built != null) built.Add(go);
        }

        internal static void AddBehaviour(MonoBehaviour b)
        {
            GameObject go = b.gameObject;
            if (go.IsPrefab) return;
            behaviours.Add(b);
            if (built == null && go.activeInHierarchy) Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.isEnabled && b.Alive && b.gameObject.activeInHierarchy)
            {
                Send(b, "OnEnable");
                pendingStart.Add(b);
            }
        }

        static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb) Wake(mb);
        }

        static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                if (mb.awoken && mb.isEnabled) Send(mb, "OnDisable");
                StopCoroutines(mb, null);
            }
        }

        internal static List<GameObject> Descendants(GameObject go)
        {
            List<GameObject> all = new List<GameObject> { go };
            for (int i = 0; i < all.Count; i++)
                foreach (Transform child in all[i].transform.children) all.Add(child.gameObject);
            return all;
        }

        /// <summary>Applies a change to activity or parent and sends OnEnable or OnDisable where it changed.</summary>
        internal static void ChangeHierarchy(GameObject go, Action change)
        {
            List<GameObject> all = Descendants(go);
            bool[] was = all.ConvertAll(g => g.activeInHierarchy).ToArray();
            change();
            if (go.IsPrefab || !go.Alive) return;
            for (int i = 0; i < all.Count; i++)
            {
                bool active = all[i].activeInHierarchy;
                if (built != null && built.Contains(all[i])) continue;
                if (active && !was[i]) Activate(all[i]);
                else if (!active && was[i]) Deactivate(all[i]);
            }
        }

        internal static void Send(MonoBehaviour b, string method, params object[] args)
        {
            MethodInfo m = FindMessage(b.GetType(), method, args.Length);
            if (m == null) return;
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e)
            {
                errors.Add(e.InnerException);
                Console.Error.WriteLine("Exception in " + b.GetType().Name + "." + method + ": " + e.InnerException);
            }
        }

        static MethodInfo FindMessage(Type type, string name, int argCount)
        {
            if (messages.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethod) { found = m; break; }
            messages[(type, name)] = found;
            return found;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            // An inactive or destroyed owner, or one inside a prefab, gets null here with nothing
            // logged, whereas Unity logs an error when a coroutine is started on an inactive
            // object.
            if (!owner.Alive || !owner.gameObject.activeInHierarchy || owner.gameObject.IsPrefab) return null;
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            c.stepFrame = frame;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e)
            {
                errors.Add(e);
                Console.Error.WriteLine("Exception in coroutine of " + c.owner.GetType().Name + ": " + e);
                more = false;
            }
            if (!more) { c.stopped = true; return; }
            // Only WaitForSeconds delays a coroutine here; anything else yielded, including a
            // nested IEnumerator, a Coroutine or WaitForEndOfFrame, resumes it on the next frame
            // after Update, unlike Unity, which waits for a nested coroutine to finish.
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.resumeAt = now + (wait != null ? wait.seconds : 0);
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in coroutines)
                if (c.owner == (object)owner && (routine == null || c.routine == routine)) c.stopped = true;
        }

        internal static void Destroy(GameObject go, float t)
        {
            removals.Add(new Removal { target = go, due = now + t });
        }

        static void Removals()
        {
            foreach (Removal r in removals.ToArray())
            {
                if (now < r.due - 1e-6) continue;
                removals.Remove(r);
                DestroyNow(r.target);
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            if (go.activeInHierarchy && !go.IsPrefab)
                foreach (GameObject g in Descendants(go))
                    if (g.activeInHierarchy) Deactivate(g);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            foreach (GameObject g in Descendants(go))
            {
                g.destroyed = true;
                objects.Remove(g);
                foreach (Component c in g.components)
                    if (c is MonoBehaviour mb) { behaviours.Remove(mb); pendingStart.Remove(mb); StopCoroutines(mb, null); }
            }
            invokes.RemoveAll(call => !call.target.Alive);
        }

        /// <summary>
        /// Copies an object with its children into the current scene: every component field by field,
        /// references into the copied hierarchy pointed at the copies, arrays and lists copied.
        /// </summary>
        internal static T Clone<T>(T original, Vector3? position, Transform parent, bool worldPositionStays) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<GameObject> made = new List<GameObject>();
            List<GameObject> outer = built;
            built = made;
            GameObject root;
            try { root = CopyObject(source, parent, map); } finally { built = outer; }
            if (outer != null) outer.AddRange(made);
            foreach (KeyValuePair<object, object> pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            root.name = source.name + "(Clone)";
            if (parent != null && !worldPositionStays) root.transform.position = parent.position + source.transform.position;
            if (position.HasValue) root.transform.position = position.Value;
            if (outer == null)
                foreach (GameObject go in made)
                    if (go.activeInHierarchy) Activate(go);
            return original is GameObject ? (T)(object)root : (T)map[original];
        }

        static GameObject CopyObject(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = source.transform is RectTransform
                ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelf = source.activeSelf;
            copy.transform.position = source.transform.position;
            copy.transform.localRotation = source.transform.localRotation;
            map[source] = copy;
            map[source.transform] = copy.transform;
            if (parent != null)
            {
                copy.transform.parentTransform = parent;
                parent.children.Add(copy.transform);
            }
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component made = (Component)RuntimeHelpers.GetUninitializedObject(c.GetType());
                made.gameObject = copy;
                copy.components.Add(made);
                map[c] = made;
                if (c is Behaviour b) ((Behaviour)made).isEnabled = b.isEnabled;
                if (made is MonoBehaviour mb) behaviours.Add(mb);
            }
            foreach (Transform child in source.transform.children.ToArray()) CopyObject(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>
        /// Every instance field is copied here, private and unserialized ones included, and the
        /// copy's constructor and field initializers never run because CopyObject creates it
        /// uninitialized; Unity's Instantiate copies only serialized fields and leaves the rest at
        /// their initial values.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out object copy) ? copy : value;
            if (value is Array array)
            {
                Array copied = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copied.SetValue(CopyValue(array.GetValue(i), map), i);
                return copied;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copied = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copied.Add(CopyValue(item, map));
                return copied;
            }
            // Any other class instance, such as a serializable class held in a field, ends up
            // shared by the original and the copy, whereas Unity gives the copy its own instance.
            return value;
        }

        /// <summary>As Unity's serializer: null public arrays, lists and strings empty, serializable classes new.</summary>
        internal static void FillSerializedDefaults(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(c) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(c, string.Empty);
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
                else if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                    f.SetValue(c, Activator.CreateInstance(t));
            }
        }
    }
}
