// Stand-in for the Unity engine's core (UnityEngine): objects, components, the scripts' life
// cycle and the frame loop. Not the engine: just enough for the game's scripts to run; the host
// (example/) registers scenes, drives touches and runs frames through Engine and Input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        // Unity's null: a destroyed object equals null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!Alive(a) && !Alive(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        internal Object Copy() => (Object)MemberwiseClone();

        public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);
        /// <summary>
        /// Unity also accepts a component here and keeps that component's GameObject. This stub
        /// casts the argument to GameObject, so passing a component throws.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).kept = true;
        /// <summary>
        /// This stub can only copy GameObjects. Unity's Instantiate also takes a component and
        /// returns the matching component on the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)(Object)Engine.Clone((GameObject)(Object)original, position, rotation);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        internal bool kept;
        internal List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            // Activating an object calls Awake and OnEnable here, but deactivating it calls
            // nothing, whereas Unity calls OnDisable.
            if (activeInHierarchy) Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            // While a scene is building, Awake waits for Load's wake pass. Unity calls Awake
            // inside AddComponent.
            if (c is MonoBehaviour b && activeInHierarchy && !Engine.loading) Engine.Wake(b);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Only the name is matched here. Unity's Find also accepts a slash-separated path.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public void SendMessage(string method, object value = null)
        {
            if (!Engine.Send(this, method, value)) Console.WriteLine($"SendMessage {method} has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string method, object value = null) => gameObject.SendMessage(method, value);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so changing it calls neither OnEnable nor OnDisable, unlike
        /// Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Calls a script's message by name, as the engine does; false when it has none.
        internal bool Call(string method, object value = null)
        {
            if (!this) return false;
            var key = (GetType(), method);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            try { m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Engine.Log(e.InnerException); }
            return true;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            // Setting the parent here leaves localPosition unchanged, whereas assigning parent in
            // Unity keeps the world position.
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        /// <summary>
        /// Only parent positions are added here; parent rotation and scale are ignored, though
        /// Unity applies them.
        /// </summary>
        public Vector3 position => parent == null ? localPosition : parent.position + localPosition;
    }

    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        public static IEnumerable<GameObject> Objects => objects;
        internal static bool loading;
        internal static string sceneToLoad;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
        static GameObject hovered;
        static float time;

        public static void Register(string scene, Action build) => scenes[scene] = build;

        // Every object not kept by DontDestroyOnLoad goes, then the scene is built and woken.
        public static void Load(string scene)
        {
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Destroy(g);
            if (!scenes.TryGetValue(scene, out var build))
            {
                Console.WriteLine($"Scene '{scene}' couldn't be loaded");
                return;
            }
            int before = objects.Count;
            loading = true;
            try { build(); } finally { loading = false; }
            foreach (var g in objects.Skip(before).ToList())
                if (g.activeInHierarchy) foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Wake(b);
            Console.WriteLine("scene " + scene);
        }

        public static void Reset()
        {
            foreach (var g in objects.ToList()) Destroy(g);
            doomed.Clear();
            sceneToLoad = null;
            time = 0;
            Input.Reset();
            Physics2D.contacts.Clear();
            LeanTween.tweens.Clear();
        }

        public static void Frame()
        {
            // As in Unity, new scripts start before the frame's physics and input events.
            Input.Frame();
            foreach (var b in Scripts())
                if (Running(b) && !b.started) { b.started = true; b.Call("Start"); }
            Physics2D.Frame();
            MouseMessages();
            foreach (var b in Scripts())
                if (Running(b) && b.started) b.Call("Update");
            LeanTween.Frame(Time.deltaTime);
            time += Time.deltaTime;
            foreach (var d in doomed.Where(d => d.at <= time).ToList()) { doomed.Remove(d); Destroy(d.obj); }
            if (sceneToLoad != null)
            {
                var scene = sceneToLoad;
                sceneToLoad = null;
                Load(scene);
            }
        }

        static List<MonoBehaviour> Scripts() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        static bool Running(MonoBehaviour b) => b && b.awoken && b.enabled && b.gameObject.activeInHierarchy;

        static void MouseMessages()
        {
            var under = Physics2D.Raycast(Input.mousePosition, Vector2.zero).collider?.gameObject;
            if (under != hovered)
            {
                if (hovered) Send(hovered, "OnMouseExit");
                if (under) Send(under, "OnMouseEnter");
                hovered = under;
            }
            if (under && Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) Send(under, "OnMouseDown");
        }

        // Calls the method on each of g's scripts; false when none has it.
        internal static bool Send(GameObject g, string method, object value = null)
        {
            bool received = false;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) received |= b.Call(method, value);
            return received;
        }

        internal static void Wake(GameObject g)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Wake(b);
            foreach (var child in g.transform.children.ToList())
                if (child.gameObject.activeSelf) Wake(child.gameObject);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (loading || !b) return;
            if (!b.awoken) { b.awoken = true; b.Call("Awake"); }
            if (b.enabled) b.Call("OnEnable");
        }

        internal static void Destroy(Object obj, float t = 0)
        {
            // With no delay the object goes at once, while Unity waits until the end of the frame.
            // Components can't be destroyed here, unlike Unity, and OnDestroy is never called.
            if (t > 0) { doomed.Add((obj, time + t)); return; }
            if (!(obj is GameObject g) || !g) return;
            g.transform.parent = null;
            Remove(g);
        }

        static void Remove(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (var c in g.components) c.destroyed = true;
            foreach (var child in g.transform.children) Remove(child.gameObject);
        }

        // Copies a hierarchy; fields that pointed inside the original point at the copy's parts.
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, map);
            copy.transform.parent = null;
            foreach (var c in map.Values.OfType<Component>())
            {
                if (c is MonoBehaviour b) b.awoken = b.started = false;
                for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
            }
            copy.transform.localPosition = position;
            copy.transform.rotation = rotation;
            if (copy.activeInHierarchy) Wake(copy);
            return copy;
        }

        static GameObject Copy(GameObject g, Dictionary<Object, Object> map)
        {
            var copy = (GameObject)g.Copy();
            map[g] = copy;
            copy.kept = false;
            copy.components = g.components.Select(c =>
            {
                var cc = (Component)c.Copy();
                cc.gameObject = copy;
                map[c] = cc;
                return cc;
            }).ToList();
            copy.transform.children = new List<Transform>();
            objects.Add(copy);
            foreach (var child in g.transform.children) Copy(child.gameObject, map).transform.parent = copy.transform;
            return copy;
        }

        internal static void Log(Exception e) => Console.WriteLine($"{e.GetType().Name}: {e.Message}\n{e.StackTrace?.Split('\n')[0].Trim()}");
    }
}
