// Stand-in for Unity's engine services (Unity is a host that is not rebuilt): time, input, saved settings,
// logging, animation, sound, physics, scenes and the inspector attributes, as these scripts use them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.downKey == key; }
        public static bool GetKeyUp(KeyCode key) { return Engine.upKey == key; }
        /// <summary>
        /// Always 0 whatever the name, whereas Unity reads the named axis and throws for one that
        /// is not set up.
        /// </summary>
        public static float GetAxis(string axisName) { return 0; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in this dictionary only for the life of the process and are never saved
        /// to disk, whereas Unity persists them.
        /// </summary>
        static Dictionary<string, object> values = new Dictionary<string, object>();
        static T Get<T>(string key, T fallback) { return values.TryGetValue(key, out object v) && v is T t ? t : fallback; }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        /// <summary>
        /// Draws nothing, unlike Unity, which draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        public static void Quit() { Console.WriteLine("Application quits"); Engine.Quitted = true; }
        /// <summary>
        /// Only prints the address, whereas Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("Opens " + url); }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); } }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, int> integers = new Dictionary<string, int>();
        public void SetInteger(string name, int value) { integers[name] = value; }
        public int GetInteger(string name) { return integers.TryGetValue(name, out int v) ? v : 0; }
        public override string ToString() { return string.Join(", ", integers.Select(p => p.Key + " = " + p.Value)); }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool loop, mute;
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) { Console.WriteLine("Sound " + clip?.name + " from " + name); }
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public float mass = 1;
        public Vector3 velocity;
        /// <summary>
        /// Only Impulse changes velocity, and it does so at once. The other three modes are
        /// ignored, whereas Unity applies all four.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) { if (mode == ForceMode.Impulse) velocity = velocity + force / mass; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled box on an active object that the ray enters within maxDistance; boxes holding the origin are passed over.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
                foreach (BoxCollider box in o.components.OfType<BoxCollider>().Where(b => b.enabled))
                {
                    Quaternion inverse = Quaternion.Inverse(box.transform.rotation);
                    // Box size ignores the object's scale, and only box colliders are tested,
                    // whereas Unity scales the box and hits every collider type.
                    Vector3 p = inverse * (origin - box.transform.position) - box.center, d = inverse * direction.normalized;
                    float near = 0, far = maxDistance;
                    bool inside = true;
                    for (int axis = 0; axis < 3; axis++)
                    {
                        float pa = axis == 0 ? p.x : axis == 1 ? p.y : p.z, da = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
                        float half = (axis == 0 ? box.size.x : axis == 1 ? box.size.y : box.size.z) / 2;
                        inside &= Math.Abs(pa) <= half;
                        if (Math.Abs(da) < 1e-6f) { if (Math.Abs(pa) > half) far = -1; continue; }
                        float t1 = (-half - pa) / da, t2 = (half - pa) / da;
                        near = Math.Max(near, Math.Min(t1, t2));
                        far = Math.Min(far, Math.Max(t1, t2));
                    }
                    if (!inside && near <= far && near <= hitInfo.distance && far >= 0)
                        hitInfo = new RaycastHit { collider = box, distance = near };
                }
            return hitInfo.collider != null;
        }
    }

    public class AsyncOperation
    {
        internal int scene;
        public float progress;
        public bool isDone;
    }

    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TextAreaAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    [AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Engine.sceneToLoad = sceneBuildIndex; }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Engine.loading = new AsyncOperation { scene = sceneBuildIndex }; }
        public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.activeScene }; }
    }
}
