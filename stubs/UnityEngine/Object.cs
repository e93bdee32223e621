// Stand-in for the Unity engine (not Unity's code): objects, components, behaviours and Unity-style null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal virtual bool Alive { get { return !destroyed; } }

        // A destroyed object compares equal to null and is false as a bool, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || !a.Alive;
            bool bNull = b is null || !b.Alive;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !(o is null) && o.Alive; }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !Alive; }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static T Instantiate<T>(T original) where T : Object { return Engine.Clone(original, null, null, false); }

        /// <summary>
        /// This overload and the next ignore the rotation argument, unlike Unity, which gives the
        /// copy that rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        { return Engine.Clone(original, position, null, false); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        { return Engine.Clone(original, position, parent, true); }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        { return Engine.Clone(original, null, parent, worldPositionStays); }

        /// <summary>
        /// Only a GameObject can be passed here: a component makes the cast throw
        /// InvalidCastException, whereas Unity's Destroy removes just that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) { Engine.Destroy((GameObject)obj, t); }

        public static void DestroyObject(Object obj) { Destroy(obj); }

        /// <summary>
        /// Passing a component makes the cast throw here, while Unity applies DontDestroyOnLoad to
        /// the component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).Root.kept = true; }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T t) found.Add(t);
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab, kept;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Of the types passed, only RectTransform is used here; Unity also adds every other
            // listed component.
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Engine.Register(this);
        }

        internal GameObject Root { get { return transform.parent == null ? this : transform.parent.gameObject.Root; } }

        internal bool IsPrefab { get { return Root.prefab; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf != value) Engine.ChangeHierarchy(this, () => activeSelf = value);
        }

        public bool CompareTag(string t) { return tag == t; }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            Engine.FillSerializedDefaults(c);
            if (c is MonoBehaviour mb) Engine.AddBehaviour(mb);
            return c;
        }

        /// <summary>
        /// This stub matches the whole name only, while Unity's Find also accepts a path, such as a
        /// parent and a child name joined by a slash.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in Engine.objects)
                if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal override bool Alive { get { return !destroyed && !gameObject.destroyed; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public bool CompareTag(string t) { return gameObject.CompareTag(t); }
    }

    /// <summary>Keeps a world position only; the parent matters for activity, Find and Destroy.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion localRotation = Quaternion.identity;
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }

        public void SetParent(Transform p)
        {
            Engine.ChangeHierarchy(gameObject, () =>
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = p;
                if (p != null) p.children.Add(this);
            });
        }

        public void SetAsLastSibling()
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get { return position; } set { position = new Vector3(value.x, value.y, position.z); } }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && mb.awoken && Alive && gameObject.activeInHierarchy && !gameObject.IsPrefab)
                {
                    Engine.Send(mb, value ? "OnEnable" : "OnDisable");
                    if (value) Engine.pendingStart.Add(mb);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, routine); }

        public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }

        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Call(this, methodName, Engine.now + time)); }

        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(call => call.target == this && call.method == methodName); }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool stopped;
        internal double resumeAt;
        internal int stepFrame;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute() { }
        public TextAreaAttribute(int minLines, int maxLines) { }
    }
}
