// Stand-ins for the outside code these scripts use (none is served by a package registry): Unity's UI and
// navigation components, the SWS waypoint movement package, DOTween's namespace, and two ad services
// (Unity Ads and StartApp), which are not rebuilt: they print what they would show.
using System;
using UnityEngine;
using UnityEngine.AI;

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Slider : Behaviour { public float value; }
    public class Toggle : Behaviour { public bool isOn; }
    public class Image : Behaviour { public Color color = Color.white; }
}

namespace UnityEngine.AI
{
    /// <summary>Once given a destination, moves its object straight toward it at its speed, each frame, while enabled and not stopped.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool isStopped, hasPath;
        public Vector3 destination;

        public bool SetDestination(Vector3 target) { destination = target; return hasPath = true; }

        void Update()
        {
            if (hasPath && !isStopped) transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized { get; set; }
        public static void Initialize(string gameId) { isInitialized = true; }
        public static bool IsReady() { return isInitialized; }
        public static void Show(string placementId) { Console.WriteLine("Ad shown: " + placementId); }

        public static class Banner
        {
            public static void Hide() { Console.WriteLine("Ad banner hidden"); }
        }
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        internal static bool loaded;
        public static void loadAd() { loaded = true; }

        /// <summary>Shows the loaded ad and answers true, once per loadAd; else false.</summary>
        public static bool onBackPressed(string gameObjectName)
        {
            if (!loaded) return false;
            loaded = false;
            Console.WriteLine("StartApp ad shown on back press");
            return true;
        }
    }
}

namespace DG.Tweening
{
    public static class DOTween { }
}

namespace SWS
{
    public class PathManager : MonoBehaviour
    {
        public Transform[] waypoints;
    }

    /// <summary>Walks its object's NavMeshAgent through the path's waypoints in order, looping.</summary>
    public class navMove : MonoBehaviour
    {
        public bool onStart, moveToPath;
        public PathManager pathContainer;
        public float reachedDistance = 0.5f;
        int current;

        public void SetPath(PathManager path)
        {
            pathContainer = path;
            current = 0;
            GetComponent<NavMeshAgent>().SetDestination(path.waypoints[0].position);
        }

        public void ChangeSpeed(float value) { GetComponent<NavMeshAgent>().speed = value; }

        void Update()
        {
            if (pathContainer == null || Vector3.Distance(transform.position, pathContainer.waypoints[current].position) > reachedDistance) return;
            current = (current + 1) % pathContainer.waypoints.Length;
            GetComponent<NavMeshAgent>().SetDestination(pathContainer.waypoints[current].position);
        }
    }
}
