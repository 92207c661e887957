// Stand-in for the engine's (Unity's) object model: Object, GameObject, Component, Behaviour and
// Transform, with a real parent/child hierarchy, Instantiate that copies a hierarchy with its
// components, and Destroy at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        static bool Dead(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object o) => o is Object other ? this == other : o is null && destroyed;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            GameObject copy = Engine.Clone(src, position, rotation);
            // When the copy holds several components of the original's type, the first one found
            // on the copy's root is returned. This need not be the copy of original, which is what
            // Unity returns.
            return original is GameObject ? copy as T : copy.GetComponent(original.GetType()) as T;
        }

        public static void Destroy(Object o)
        {
            if (Dead(o)) return;
            // Destroying a component queues its whole GameObject. Unity would remove only that
            // component and leave the object and its other components in place.
            Engine.destroyQueue.Add(o as GameObject ?? ((Component)o).gameObject);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool inScene = true;
        string objectName;

        public GameObject(string name)
        {
            transform = new Transform { gameObject = this };
            components.Add(transform);
            objectName = name;
            Engine.Register(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public override string name
        {
            get => objectName;
            set { Engine.Rename(this, objectName, value); objectName = value; }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            // Coroutines stop on deactivation as in Unity. Unlike Unity, no OnDisable is sent
            // here, and activation sends no OnEnable.
            if (!value) foreach (MonoBehaviour m in GetComponentsInChildren<MonoBehaviour>()) m.StopAllCoroutines();
            active = value;
            if (value && !Engine.loading && activeInHierarchy) Engine.Wake(this);
        }

        public T GetComponent<T>() where T : class => GetComponent(typeof(T)) as T;

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        internal List<T> GetComponentsInChildren<T>() where T : Component
        {
            var list = new List<T>();
            foreach (Component c in components) if (c is T t) list.Add(t);
            foreach (Transform child in transform.children) list.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return list;
        }

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (!Engine.loading && activeInHierarchy) Engine.Wake(this);
            return c;
        }

        // Active objects only, as in the engine; the first one made wins when names repeat.
        public static GameObject Find(string name) => Engine.Find(name);

        /// <summary>
        /// A tag no object carries gives an empty array here. Unity throws for a tag that is not
        /// defined in its tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.All(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        // Engine components copy all their state; scripts copy their public fields (Engine.Clone).
        internal virtual Component CloneFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        Quaternion localRot = Quaternion.identity;
        public Quaternion localRotation { get => localRot; set => localRot = value.Normalized(); }
        public Vector3 localScale { get; set; } = Vector3.one;

        internal Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition
                : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
            set => localPosition = parentTransform == null ? value
                : Divide(Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), parentTransform.lossyScale);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRot : parentTransform.rotation * localRot;
            set => localRot = parentTransform == null ? value.Normalized() : Quaternion.Inverse(parentTransform.rotation) * value.Normalized();
        }

        public Vector3 eulerAngles => rotation.eulerAngles;

        static Vector3 Divide(Vector3 v, Vector3 s) =>
            new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);

        // Setting the parent keeps the world position, rotation and scale.
        public Transform parent { get => parentTransform; set => SetParent(value); }

        public void SetParent(Transform p)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            position = pos;
            rotation = rot;
            localScale = p == null ? scale : Divide(scale, p.lossyScale);
        }

        internal void AttachLocal(Transform p)
        {
            parentTransform = p;
            p.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];
        public int childCount => children.Count;
        public void DetachChildren() { foreach (Transform c in children.ToArray()) c.SetParent(null); }

        public void SetSiblingIndex(int index)
        {
            List<Transform> list = parentTransform?.children;
            // A root transform keeps its place here. In Unity, SetSiblingIndex on a root object
            // reorders it among the scene's roots.
            if (list == null) return;
            list.Remove(this);
            list.Insert(Math.Clamp(index, 0, list.Count), this);
        }
    }
}
