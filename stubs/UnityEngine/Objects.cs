// Stand-in for the Unity engine (a host these machines lack): scene objects and their components.
using System.Collections;
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object; compares equal to null once destroyed, as in Unity.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.components.Where(c => c.gameObject.activeSelf).OfType<T>().FirstOrDefault();

        static bool IsNull(Object obj) => (object)obj == null || obj.destroyed;

        public static bool operator ==(Object a, Object b) =>
            IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Compares references only, so a destroyed object is not Equal to null, unlike Unity,
        /// whose Equals treats a destroyed object as null just as == does.
        /// </summary>
        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => $"{name} ({GetType().FullName})";
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.components.Add(component);
            Engine.FillSerializedFields(component);
            if (activeSelf)
                Engine.Awake(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Hiding stops the coroutines of its components; showing wakes components not yet awake.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            Engine.Print(name + (value ? " shown" : " hidden"));
            if (value)
                components.ToList().ForEach(Engine.Awake);
            else
                Engine.StopCoroutines(this);
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.activeSelf && o.name == name);

        /// <summary>
        /// Any string works as a tag here, and a tag that no active object carries gives null,
        /// unlike Unity, which throws for a tag not defined in the project's tag list.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.Find(o => o.activeSelf && o.tag == tag);
    }

    public class Component : Object
    {
        internal bool awake, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = new Quaternion(0, 0, 0, 1);
        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>
        /// Turns about an axis given in this transform's own space.
        /// </summary>
        public void Rotate(Vector3 axis, float angle) => rotation = rotation * Quaternion.AngleAxis(angle, axis);
    }

    public class ScriptableObject : Object
    {
    }

    public class Texture2D : Object
    {
    }
}
