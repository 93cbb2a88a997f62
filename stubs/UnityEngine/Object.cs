// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): objects live in the host's scene (Host.cs), no engine behind them.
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
        public virtual string name { get => objectName; set => objectName = value; }
        [NonSerialized] internal bool destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object
        {
            Transform t = GameObjectOf(original).transform;
            return Instantiate(original, t.position, t.rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = GameObjectOf(original);
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, map);
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.parent = null;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Join(copy);
            return (T)map[original];
        }

        static GameObject GameObjectOf(Object o) => o as GameObject ?? ((Component)o).gameObject;

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false) { tag = source.tag, layer = source.layer };
            copy.active = source.active;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
                if (!(c is Transform))
                    map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in source.transform.children.ToList())
                Clone(child.gameObject, map).transform.SetParentLocal(copy.transform);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // All instance fields are copied, private ones included unless marked
                    // NonSerialized, whereas Unity's Instantiate copies only serialized fields
                    // (public or SerializeField).
                    if (f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    object value = f.GetValue(from);
                    // Only direct Object references and Object arrays are remapped or copied here;
                    // a List field or an array of other types keeps the very same instance as the
                    // source, where Unity gives the clone its own copy of a serialized collection.
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
                    else if (value is Object[] array && array.GetType().GetElementType() is Type element)
                    {
                        var copied = Array.CreateInstance(element, array.Length);
                        for (int i = 0; i < array.Length; i++)
                            copied.SetValue(array[i] != null && map.TryGetValue(array[i], out Object m) ? m : array[i], i);
                        value = copied;
                    }
                    f.SetValue(to, value);
                }
        }

        public static void Destroy(Object obj) => Host.Destroy(obj);

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Host.Live().SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool active = true, inScene;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool join)
        {
            this.name = name;
            transform = Attach(new Transform());
            if (join) Host.Join(this);
        }

        internal T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = Attach(new T());
            if (inScene && activeInHierarchy) Host.Wake(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (inScene && was != activeInHierarchy) Host.Activated(this, !was);
        }

        public static GameObject Find(string name) => Host.Live().FirstOrDefault(g => g.name == name);

        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToList())
                Host.Send(c, methodName);
        }
    }

    public class Component : Object
    {
        [NonSerialized] GameObject owner;
        public GameObject gameObject { get => owner; internal set => owner = value; }
        public override string name { get => owner.name; set => owner.name = value; }
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public T GetComponent<T>() => owner.GetComponent<T>();

        /// <summary>
        /// Inactive parents are searched too, unlike Unity's default, which returns only components
        /// on active objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() is T found) return found;
            return default;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it calls no OnEnable or OnDisable, unlike Unity's enabled
        /// property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes).Invoke(this, null));
    }

    public class Transform : Component
    {
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                Quaternion worldRotation = rotation;
                SetParentLocal(value);
                position = world;
                rotation = worldRotation;
                if (value != null && !value.gameObject.inScene) Host.Leave(gameObject);
            }
        }

        internal void SetParentLocal(Transform value)
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.LossyScale, localPosition);
            set => localPosition = parent == null ? value : Vector3.Scale(Inverse(parent.LossyScale), Quaternion.Inverse(parent.rotation) * (value - parent.position));
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        internal Vector3 LossyScale => parent == null ? localScale : Vector3.Scale(parent.LossyScale, localScale);

        static Vector3 Inverse(Vector3 v) => new Vector3(v.x == 0 ? 0 : 1 / v.x, v.y == 0 ? 0 : 1 / v.y, v.z == 0 ? 0 : 1 / v.z);

        public void Translate(Vector3 translation) => position += rotation * translation;
    }
}
