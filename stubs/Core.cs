// Stand-in for the Unity engine, a host these machines lack: the scene's objects, their components
// and transforms, with the members the game's scripts call. Written here from those calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name;

        /// <summary>False once null or destroyed.</summary>
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>Copies a GameObject with its children and components into the scene.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Any original that is not a GameObject fails this cast and throws, while Unity's
            // Instantiate also clones components and other assets.
            var copy = ((GameObject)original).Copy(null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>The components of this type on the scene's active objects.</summary>
        public static Object[] FindObjectsOfType(Type type) =>
            GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();

        /// <summary>Destroys a GameObject with its children (the only kind the scripts destroy).</summary>
        public static void Destroy(Object obj)
        {
            // A component passed here is left as it is, while Unity removes it from its object; a
            // GameObject leaves the scene at once, while Unity waits until the end of the frame.
            if (obj is GameObject g)
            {
                g.transform.parent?.children.Remove(g.transform);
                g.Remove(true);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Renderer renderer => GetComponent<Renderer>();
        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        /// <summary>
        /// The copy is shallow, so a list or array field stays shared with the original, and a
        /// field pointing at the original's own children still points there. Unity's Instantiate
        /// gives the clone its own serialized lists and points such fields at the clone's parts.
        /// </summary>
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new();
        internal bool awoken, started;

        /// <summary>Unity's log; here the error stream, so it stays apart from what a run shows.</summary>
        public static void print(object message) => Console.Error.WriteLine(message);

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }

        /// <summary>Calls a message method by name, public or not, as the engine does.</summary>
        internal void Call(string message, object value = null)
        {
            var key = (GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return;
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal static List<GameObject> scene = new();
        internal readonly List<Component> components = new();
        internal bool activeSelf = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => SetActive(value); }
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Collider collider => GetComponent<Collider>();
        public Animation animation => GetComponent<Animation>();

        /// <summary>Finds an active object in the scene by name.</summary>
        public static GameObject Find(string name) => scene.Find(g => g.name == name && g.activeInHierarchy);

        /// <summary>Calls the method on every script of an active object.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!this || !activeInHierarchy)
                return;
            // A message that no script has passes silently here, while Unity's SendMessage logs an
            // error by default when there is no receiver.
            foreach (var behaviour in components.ToArray())
                (behaviour as MonoBehaviour)?.Call(methodName, value);
        }

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            copy.transform.Attach(parent);
            foreach (var component in components)
            {
                if (component is Transform)
                    continue;
                var c = component.Copy();
                c.gameObject = copy;
                copy.components.Add(c);
            }
            foreach (var child in transform.children)
                child.gameObject.Copy(copy.transform);
            return copy;
        }

        /// <summary>Takes this object and its children out of the scene; destroyed too, or kept as an asset.</summary>
        internal void Remove(bool destroy)
        {
            scene.Remove(this);
            destroyed = destroy;
            foreach (var child in transform.children)
                child.gameObject.Remove(destroy);
        }
    }

    public sealed class Transform : Component
    {
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        internal readonly List<Transform> children = new();
        Transform parentTransform;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.Angles(); set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
        public Vector3 localEulerAngles { get => localRotation.Angles(); set => localRotation = Quaternion.Euler(value.x, value.y, value.z); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * new Vector3(0, 1, 0);
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var p = position;
                var r = rotation;
                parentTransform?.children.Remove(this);
                Attach(value);
                position = p;
                rotation = r;
            }
        }

        internal void Attach(Transform parent)
        {
            parentTransform = parent;
            parent?.children.Add(this);
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            var local = localPosition + localRotation * new Vector3(localScale.x * p.x, localScale.y * p.y, localScale.z * p.z);
            return parentTransform == null ? local : parentTransform.TransformPoint(local);
        }

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            var q = Quaternion.Inverse(localRotation) * ((parentTransform == null ? p : parentTransform.InverseTransformPoint(p)) - localPosition);
            return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
        }

        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
        public void Translate(Vector3 translation, Space relativeTo) => position += relativeTo == Space.World ? translation : rotation * translation;
    }
}
