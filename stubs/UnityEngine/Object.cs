// Stand-in of the engine (UnityEngine), not a part of the game: objects, components and transforms,
// as shared/engine.md describes them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal virtual bool alive => true;

        // A destroyed object equals null and is false, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            if (a is null) return b is null || !b.alive;
            if (b is null) return !a.alive;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        public override bool Equals(object o) => o is Object other ? this == other : o is null && this == null;

        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        /// <summary>
        /// Only a GameObject original is copied here; Unity also takes a component and returns that
        /// component on the copy, where this stub hands Host.Copy a null.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)(Object)Host.Copy(original as GameObject, position, rotation);

        /// <summary>
        /// A component passed here reaches Host as null, whereas Unity's Destroy removes just that
        /// component from its object.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) => Host.Destroy(obj as GameObject, t);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed, prefab;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        internal override bool alive => !destroyed;

        // In play: alive and not part of a prefab that the host holds out of play.
        internal bool inPlay => !destroyed && !transform.root.gameObject.prefab;

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (inPlay) Host.Send(c, "Awake");
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
            => Host.objects.FirstOrDefault(o => o.inPlay && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        internal override bool alive => gameObject.alive;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Returns nothing in this stub, while Unity's StartCoroutine returns the Coroutine it
        /// starts.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        public void Invoke(string methodName, float time) => Host.Invoke(this, methodName, time);

        public bool IsInvoking(string methodName) => Host.IsInvoking(this, methodName);
    }

    // Position and rotation are kept relative to the parent, so a child moves and turns with it.
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                // Keeps the world position and rotation, as the engine's parent setter does.
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        internal Transform root => parentTransform == null ? this : parentTransform.root;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;

        // Turns about the object's own axes.
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }
}
