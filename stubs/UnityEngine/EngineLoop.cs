// Stand-in for the Unity engine's player loop: the host calls Frame() once per frame and
// EndOfFrame() after it acts between frames (taps, calls). Not part of Unity's own API.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public const float FrameSeconds = 1f / 30f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();
        internal static int frameCount;

        /// <summary>Where Debug.Log, print and the stand-ins write.</summary>
        public static TextWriter Output = System.Console.Out;
        /// <summary>Called just before a scene load clears the current scene; the host prints its last changes.</summary>
        public static System.Action BeforeSceneUnload;
        /// <summary>Set by Application.Quit; the host ends its run.</summary>
        public static bool QuitRequested;

        internal class Pending
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float due;
        }

        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        /// <summary>A prefab asset the scene references: loaded with it, but in no scene; Instantiate puts copies there.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            prefab.asset = true;
            return prefab;
        }

        public static void Frame()
        {
            frameCount++;
            // Time.deltaTime here is always FrameSeconds (1/30 s) times Time.timeScale, whereas
            // Unity measures the real time of each frame.
            Time.deltaTime = FrameSeconds * Time.timeScale;
            Time.time += Time.deltaTime;
            List<Behaviour> running = objects.ToList().SelectMany(o => o.components.OfType<Behaviour>()).ToList();
            foreach (MonoBehaviour behaviour in running.OfType<MonoBehaviour>())
            {
                if (!behaviour.started && behaviour.isActiveAndEnabled && !behaviour.destroyed)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (Behaviour behaviour in running)
            {
                if (!behaviour.isActiveAndEnabled || behaviour.destroyed) continue;
                if (behaviour is MonoBehaviour mono)
                {
                    if (mono.started) mono.Call("Update");
                }
                else behaviour.EngineUpdate();
            }
            foreach (Pending due in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(due);
                if (due.owner) due.owner.Call(due.method);
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy) coroutine.done = true;
                else if (coroutine.steppedFrame < frameCount && coroutine.resumeAt <= Time.time) coroutine.Step();
            }
            coroutines.RemoveAll(c => c.done);
            GUI.controls.Clear();
            // OnGUI runs once per frame here, whereas Unity may call it several times per frame,
            // once for each GUI event.
            foreach (MonoBehaviour behaviour in running.OfType<MonoBehaviour>())
            {
                if (behaviour.isActiveAndEnabled && !behaviour.destroyed) behaviour.Call("OnGUI");
            }
            GUI.clicked = null;
            EndOfFrame();
        }

        public static void EndOfFrame()
        {
            foreach (var entry in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(entry);
                Remove(entry.target);
            }
            SceneManagement.SceneManager.ApplyPendingLoad();
        }

        /// <summary>The physics engine's trigger entry: other's collider enters the zone's trigger.</summary>
        public static void TriggerEnter(GameObject zone, Collider other)
        {
            Collider trigger = zone.GetComponent<Collider>();
            // The isTrigger flag is not checked and no Rigidbody is needed, and only the zone's
            // scripts get OnTriggerEnter, whereas Unity also sends it to the entering object's
            // scripts.
            if (!other || !other.enabled || !trigger || !trigger.enabled || !zone.activeInHierarchy)
            {
                Debug.Log("[physics] no trigger entry: " + zone.name + " or the entering object has no live collider");
                return;
            }
            // As in Unity, disabled scripts get trigger messages too.
            foreach (MonoBehaviour script in zone.GetComponents<MonoBehaviour>()) script.Call("OnTriggerEnter", other);
        }

        internal static void ScheduleDestroy(Object target, float delay)
        {
            destroys.Add((target, Time.time + delay));
        }

        static void Remove(Object target)
        {
            if (target.destroyed) return;
            target.destroyed = true;
            if (target is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject gameObject = (GameObject)target;
            foreach (Transform child in gameObject.transform.children.ToList()) Remove(child.gameObject);
            foreach (Component c in gameObject.components) c.destroyed = true;
            gameObject.transform.parent = null;
            objects.Remove(gameObject);
        }

        /// <summary>Destroys every object of the current scene at once, as a scene load does.</summary>
        internal static void ClearScene()
        {
            foreach (GameObject gameObject in objects.ToList()) Remove(gameObject);
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
        }

        internal static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
            copy.tag = original.tag;
            copy.layer = original.layer;
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.rotation = original.transform.rotation;
            // Awake runs on each copied script as soon as it is added, even when the copy is
            // inactive, whereas Unity delays Awake until the object becomes active; OnEnable is
            // never called here.
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                Component clone = component.CloneTo(copy);
                copy.components.Add(clone);
                (clone as MonoBehaviour)?.Call("Awake");
            }
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }
    }
}
