// Stand-in for the Unity engine: objects, game objects and their components, with only the
// members that the app's scripts call and what the start needs to build its scenes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // Like Unity's objects, a destroyed one counts as null.
        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, null)) return !b;
            if (ReferenceEquals(b, null)) return !a;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Destroyed at the end of the frame.</summary>
        public static void Destroy(Object obj) => PlayerLoop.destroyQueue.Add((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keepOnLoad = true;

        /// <summary>A copy in the scene, with copies of the original's components, started like a new object.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { layer = original.layer, tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = original.transform.position;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                copy.Attach(component.Copy());
            }
            foreach (MonoBehaviour script in copy.components.OfType<MonoBehaviour>().ToList())
            {
                PlayerLoop.Call(script, "Awake");
            }
            return copy;
        }

        /// <summary>The scene's objects of type T, and their components, in the order they were made.</summary>
        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
        {
            return PlayerLoop.objects.Where(o => includeInactive || o.activeSelf)
                .SelectMany(o => o.components.Prepend<Object>(o)).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private readonly bool inScene;
        internal bool keepOnLoad;

        public int layer;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = Attach(new Transform());
            if (inScene) PlayerLoop.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>Awake runs at once for an object in the scene; a prefab's scripts wait for their copies.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = Attach(new T());
            if (inScene && component is MonoBehaviour script) PlayerLoop.Call(script, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copy()
        {
            Component copy = (Component)MemberwiseClone();
            if (copy is MonoBehaviour script) script.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        private Vector3 localPosition;
        private Transform parentTransform;

        /// <summary>A child keeps its place when parented and then moves with its parent.</summary>
        public Transform parent
        {
            get => parentTransform;
            set { Vector3 keep = position; parentTransform = value; position = keep; }
        }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        // Nothing rotates in the stand-in, so local and world axes are the same.
        public void Translate(float x, float y, float z) => position = position + new Vector3(x, y, z);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => PlayerLoop.StartRoutine(this, routine);

        public void StopCoroutine(IEnumerator routine) => PlayerLoop.routines.RemoveAll(r => r.owner == this && r.body == routine);

        public void Invoke(string methodName, float time) => PlayerLoop.AddInvocation(this, methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => PlayerLoop.AddInvocation(this, methodName, time, repeatRate);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
