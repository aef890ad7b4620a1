// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour). Plain, but keeps the rules the game's scripts rely on: a destroyed
// object reads as null, Find skips inactive objects, Destroy acts at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public enum HideFlags { None = 0 }

    public class Object
    {
        string objectName = "";
        internal bool destroyed;
        public HideFlags hideFlags;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (!IsNull(obj)) EngineLoop.ScheduleDestroy(obj, t);
        }

        /// <summary>
        /// Only a GameObject can be copied: passing a component throws InvalidCastException,
        /// whereas Unity copies the component's whole object and returns the matching component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)EngineLoop.Copy((GameObject)(Object)original, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = EngineLoop.Copy((GameObject)(Object)original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(Object)copy;
        }

        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        bool active = true;
        /// <summary>A loaded prefab asset (EngineLoop.Prefab): in no scene, so never active there.</summary>
        internal bool asset;
        internal readonly List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            EngineLoop.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public SceneManagement.Scene scene
        {
            get { return transform.parent != null ? transform.parent.gameObject.scene : asset ? default(SceneManagement.Scene) : SceneManagement.SceneManager.GetActiveScene(); }
        }

        /// <summary>
        /// Only the flag changes: no OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake is called at once even on an inactive object, whereas Unity waits until the
            // object becomes active.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            found.AddRange(components.Where(c => !c.destroyed).OfType<T>());
            foreach (Transform child in transform.children.ToList())
                child.gameObject.Collect(found, includeInactive);
        }

        /// <summary>
        /// Only an exact name match is found; unlike Unity, a path such as "Parent/Child" is not
        /// resolved.
        /// </summary>
        public static GameObject Find(string name)
        {
            return EngineLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag gives null here (and an empty array below), whereas Unity throws
            // for a tag that is not defined.
            return EngineLoop.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return EngineLoop.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal virtual Component CloneTo(GameObject target)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = target;
            return copy;
        }

        /// <summary>What the host prints of this component; empty leaves it out.</summary>
        public virtual string Describe() { return ""; }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // A child's world position is its parent's position plus localPosition, ignoring the
            // parent's rotation and scale, unlike Unity; rotation is stored as a world value and
            // does not follow the parent either.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
                position = world;
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

        public override string Describe() { return "position " + position + " rotation " + rotation; }
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }

        /// <summary>Engine components' own per-frame work, run while active and enabled.</summary>
        internal virtual void EngineUpdate() { }

        public override string Describe() { return enabled ? "enabled" : "disabled"; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal object Call(string method, params object[] args)
        {
            MethodInfo info = FindMethod(GetType(), method, args.Length);
            try
            {
                return info?.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException, "." + method);
                return null;
            }
        }

        /// <summary>As in Unity, a script's exception is logged and the frame goes on.</summary>
        internal void LogException(Exception e, string where)
        {
            Debug.Log("[exception] " + e.GetType().Name + ": " + e.Message + " in " + GetType().Name + where);
        }

        internal static MethodInfo FindMethod(Type type, string method, int arguments)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == arguments);
                if (info != null) return info;
            }
            return null;
        }

        public void Invoke(string methodName, float time)
        {
            EngineLoop.invokes.Add(new EngineLoop.Pending { owner = this, method = methodName, due = Time.time + time });
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            EngineLoop.coroutines.Add(coroutine);
            // The routine runs to its first yield even on an inactive object, whereas Unity
            // refuses with an error.
            coroutine.Step();
            return coroutine;
        }

        public static void print(object message) { Debug.Log(message); }

        internal override Component CloneTo(GameObject target)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CloneTo(target);
            copy.started = false;
            return copy;
        }

        public override string Describe()
        {
            StringBuilder text = new StringBuilder(base.Describe());
            foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.DeclaringType.Assembly == typeof(MonoBehaviour).Assembly && field.DeclaringType.Namespace == "UnityEngine") continue;
                Type type = field.FieldType;
                if (type.IsPrimitive || type == typeof(string) || type.IsEnum)
                    text.Append(" " + field.Name + "=" + Convert.ToString(field.GetValue(this), CultureInfo.InvariantCulture));
            }
            return text.ToString();
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt = -1f;
        internal int steppedFrame;
        internal bool done;

        internal void Step()
        {
            steppedFrame = EngineLoop.frameCount;
            try
            {
                if (!routine.MoveNext()) { done = true; return; }
            }
            catch (Exception e)
            {
                // A coroutine that throws ends there.
                owner.LogException(e, " coroutine");
                done = true;
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            // Only WaitForSeconds delays the routine; any other yielded value, including a
            // Coroutine or another yield instruction, resumes it on the next frame, whereas Unity
            // waits for those.
            resumeAt = wait != null ? Time.time + wait.seconds : -1f;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
