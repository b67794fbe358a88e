// Stand-in for the Unity engine's object model and player loop (Unity is a host that is not rebuilt):
// just enough of Object, GameObject, Component, MonoBehaviour and the frame loop for these scripts to run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return base.Equals(o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Destroyed objects get no OnDestroy call here, unlike Unity.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) { Engine.destroys.Add((obj, Time.time + t)); }

        /// <summary>
        /// Unlike Unity, this accepts only a GameObject: a component is cast to null, and cloning
        /// it fails. It copies every instance field, private and non-serialized ones too, where
        /// Unity copies only serialized fields. It remaps direct references into the clone but not
        /// references held in arrays or lists, which Unity also remaps.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<object, object>();
            bool building = Engine.building;
            Engine.building = true;
            GameObject copy = Engine.Clone(original as GameObject, null, map);
            Engine.building = building;
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                foreach (FieldInfo f in Engine.Fields(pair.Key.GetType()))
                {
                    object v = f.GetValue(pair.Key);
                    f.SetValue(pair.Value, v != null && map.ContainsKey(v) ? map[v] : v);
                }
            Engine.Activate(copy);
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            Engine.objects.Add(this);
            foreach (Type t in types.Where(t => t != typeof(RectTransform))) AddComponent(t);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// Activation wakes the object here, but deactivation calls no OnDisable, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy && !Engine.building) Engine.Activate(this);
        }

        void Attach(Component c) { c.gameObject = this; components.Add(c); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (activeInHierarchy && !Engine.building) Engine.Wake(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T[] GetComponentsInChildren<T>()
        {
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        /// <summary>
        /// Matches the whole name only, whereas Unity also accepts a hierarchy path with slashes.
        /// </summary>
        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name); }
        /// <summary>
        /// A tag that no object carries simply gives null here, whereas Unity throws for a tag that
        /// is not defined in its tag list.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Time.time + time)); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(c);
            Engine.Step(c);
            return c;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resume;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The host's side of the stand-in: scenes by build index, frames, keys.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(Object obj, float time)> destroys = new List<(Object, float)>();
        internal static List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static List<Component> starts = new List<Component>();
        static HashSet<Component> awoken = new HashSet<Component>();
        static Dictionary<int, Action> builders = new Dictionary<int, Action>();
        internal static bool building;
        internal static int activeScene = -1, sceneToLoad = -1;
        internal static AsyncOperation loading;
        internal static KeyCode? queuedKey, downKey, upKey;
        internal static System.Random random = new System.Random(0);

        public static bool Quitted { get; internal set; }
        public static IEnumerable<GameObject> AllObjects { get { return objects.ToList(); } }

        public static void Register(int buildIndex, Action build) { builders[buildIndex] = build; }
        public static void Press(KeyCode key) { queuedKey = key; }

        /// <summary>Takes a built object out of the scene, to be used as a prefab.</summary>
        public static void MakePrefab(GameObject prefab)
        {
            foreach (Transform t in prefab.GetComponentsInChildren<Transform>()) objects.Remove(t.gameObject);
        }

        public static void Reset()
        {
            Unload();
            activeScene = sceneToLoad = -1;
            loading = null;
            queuedKey = downKey = upKey = null;
            Quitted = false;
            random = new System.Random(0);
            Time.timeScale = 1;
            Time.time = 0;
            PlayerPrefs.DeleteAll();
            UnityEngine.Advertisements.Advertisement.isInitialized = false;
            StartApp.StartAppWrapper.loaded = false;
        }

        static void Unload()
        {
            foreach (GameObject o in objects) Kill(o);
            objects.Clear();
            destroys.Clear();
            invokes.Clear();
            coroutines.Clear();
            starts.Clear();
            awoken.Clear();
        }

        public static void LoadScene(int index)
        {
            Unload();
            activeScene = index;
            building = true;
            builders[index]();
            building = false;
            foreach (GameObject o in objects.ToList()) if (o.activeInHierarchy) Wake(o);
            Console.WriteLine("Scene " + index + " loaded");
        }

        /// <summary>Runs one frame: pending Starts, Updates, due Invokes, coroutines, destroys, scene loads.</summary>
        public static void Frame(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            upKey = downKey;
            downKey = queuedKey;
            queuedKey = null;

            foreach (Component c in starts.ToList())
                if (Live(c) && (c as Behaviour).enabled)
                {
                    starts.Remove(c);
                    if (Call(c, "Start") is IEnumerator routine) (c as MonoBehaviour).StartCoroutine(routine);
                }
            foreach (GameObject o in objects.ToList())
                foreach (Behaviour b in o.components.OfType<Behaviour>().ToList())
                    if (Live(b) && b.enabled && !starts.Contains(b)) Call(b, "Update");
            foreach (var i in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (i.owner) Call(i.owner, i.method);
            }
            foreach (Coroutine c in coroutines.ToList()) if (c.resume <= Time.time) Step(c);
            if (loading != null && loading.progress >= 0.9f) sceneToLoad = loading.scene;
            else if (loading != null) loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
            foreach (var d in destroys.Where(d => d.time <= Time.time).ToList())
            {
                destroys.Remove(d);
                if (d.obj is GameObject g) { foreach (Transform t in g.GetComponentsInChildren<Transform>()) { objects.Remove(t.gameObject); Kill(t.gameObject); } }
                else if (d.obj is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
            }
            if (sceneToLoad >= 0)
            {
                int index = sceneToLoad;
                sceneToLoad = -1;
                LoadScene(index);
                if (loading != null) loading.isDone = true;
                loading = null;
            }
        }

        static void Kill(GameObject o)
        {
            o.destroyed = true;
            foreach (Component c in o.components) c.destroyed = true;
        }

        static bool Live(Component c) { return c && c.gameObject.activeInHierarchy; }

        internal static void Step(Coroutine c)
        {
            if (!Live(c.owner)) { coroutines.Remove(c); return; }
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more) { coroutines.Remove(c); return; }
            // Any yielded value other than WaitForSeconds resumes in the next frame, so yielding a
            // nested IEnumerator or Coroutine does not wait for it to finish, as it would in
            // Unity.
            c.resume = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        internal static void Activate(GameObject o)
        {
            if (!building) foreach (Transform t in o.GetComponentsInChildren<Transform>()) if (t.gameObject.activeInHierarchy) Wake(t.gameObject);
        }

        static void Wake(GameObject o) { foreach (Component c in o.components.ToList()) Wake(c); }

        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b)) return;
            if (awoken.Add(c)) { Call(c, "Awake"); starts.Add(c); }
            if (b.enabled) Call(c, "OnEnable");
        }

        static object Call(Component c, string method)
        {
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try { return m?.Invoke(c, null); }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }

        static void Report(Exception e) { Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim()); }

        internal static GameObject Clone(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name + (parent == null ? "(Clone)" : ""), original.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components.Where(c => !(c is Transform))) map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in original.transform.children.ToList()) Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (; type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) yield return f;
        }
    }
}
