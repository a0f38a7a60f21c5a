// Stand-in for the game engine's object model (UnityEngine.Object, GameObject, Component and the
// behaviours): the engine itself is not here. Objects live in a tree of transforms, components are
// found by type, and Instantiate copies a tree with its serialized fields the way the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        private string m_name = "";
        internal bool m_destroyed;

        public virtual string name { get { return m_name; } set { m_name = value; } }

        private static bool IsDead(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }

        // A destroyed object compares equal to null, as it does in the engine.
        public static bool operator ==(Object a, Object b) { return IsDead(a) || IsDead(b) ? IsDead(a) && IsDead(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsDead(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsDead(this); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Instantiate(original, parent, false);
        }

        /// <summary>
        /// Copies the original's whole object tree. Fields of the copy that named objects inside the
        /// original tree name their copies; the copy wakes once it is complete and active.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var copies = new Dictionary<Object, Object>();
            GameObject copy = source.CloneTree(copies);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                if (pair.Value is Component component)
                {
                    CopySerializedFields((Component)pair.Key, component, copies);
                }
            }
            copy.transform.SetParent(parent, worldPositionStays);
            return (T)copies[original];
        }

        /// <summary>
        /// Unlike Unity's serializer, this also copies public fields marked NonSerialized and
        /// readonly fields. A list or serializable object is assigned by reference, so the copy and
        /// the original share it. Only a top-level Object or Object[] is remapped, so a List of
        /// Objects keeps naming the originals.
        /// </summary>
        private static void CopySerializedFields(Component from, Component to, Dictionary<Object, Object> copies)
        {
            for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    bool serialized = (field.IsPublic || field.IsDefined(typeof(SerializeField)));
                    if (!serialized || typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        continue;
                    }
                    object value = field.GetValue(from);
                    if (value is Object reference && copies.TryGetValue(reference, out Object mapped))
                    {
                        value = mapped;
                    }
                    else if (value is Object[] array)
                    {
                        var mappedArray = (Object[])array.Clone();
                        for (int i = 0; i < array.Length; i++)
                        {
                            if (array[i] != null && copies.TryGetValue(array[i], out Object item))
                            {
                                mappedArray[i] = item;
                            }
                        }
                        value = mappedArray;
                    }
                    field.SetValue(to, value);
                }
            }
        }

        /// <summary>
        /// Destroys at once: OnDestroy runs on each woken behaviour and the object compares equal
        /// to null from then on.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Unity defers Destroy to the end of the frame, and until then the object still
            // compares unequal to null; here every step below is done before the call returns.
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.m_children.ToArray())
                {
                    Destroy(child.gameObject);
                }
                foreach (Component component in go.m_components.ToArray())
                {
                    Destroy(component);
                }
                go.m_destroyed = true;
                go.transform.SetParent(null, true);
                Engine.s_objects.Remove(go);
            }
            else if (obj is Component component)
            {
                if (component.m_awoken)
                {
                    Engine.Call(component, "OnDestroy");
                }
                component.gameObject.m_components.Remove(component);
            }
            obj.m_destroyed = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;

        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            Engine.s_objects.Add(this);
        }

        public bool activeSelf { get { return m_activeSelf; } }

        public bool activeInHierarchy
        {
            get { return !m_destroyed && m_activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            m_activeSelf = value;
            Engine.Awaken(this);
        }

        private Component Attach(Component component)
        {
            component.gameObject = this;
            m_components.Add(component);
            return component;
        }

        /// <summary>
        /// Adding a transform type replaces the object's transform, keeping its place in the tree.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            if (component is Transform replacement)
            {
                Transform old = transform;
                replacement.localPosition = old.localPosition;
                m_components[m_components.IndexOf(old)] = replacement;
                replacement.gameObject = this;
                transform = replacement;
                replacement.SetParent(old.parent, false);
                old.SetParent(null, false);
                foreach (Transform child in old.m_children.ToArray())
                {
                    child.SetParent(replacement, false);
                }
                return component;
            }
            Attach(component);
            Engine.Awaken(this);
            return component;
        }

        public T GetComponent<T>()
        {
            return m_components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                found.AddRange(m_components.OfType<T>());
                foreach (Transform child in transform.m_children)
                {
                    found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
                }
            }
            return found.ToArray();
        }

        internal GameObject CloneTree(Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name) { tag = tag, m_activeSelf = false };
            copies[this] = copy;
            foreach (Component component in m_components)
            {
                Component clone;
                if (component != transform)
                {
                    clone = copy.Attach((Component)Activator.CreateInstance(component.GetType(), true));
                }
                else
                {
                    clone = component is RectTransform ? copy.AddComponent<RectTransform>() : copy.transform;
                }
                copies[component] = clone;
            }
            foreach (Transform child in transform.m_children)
            {
                child.gameObject.CloneTree(copies).transform.SetParent(copy.transform, false);
            }
            copy.m_activeSelf = m_activeSelf;
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool m_awoken;
        internal bool m_started;

        internal GameObject m_gameObject;

        // A destroyed component can't reach its object any more, as in the engine.
        public GameObject gameObject
        {
            get { return m_destroyed ? throw new MissingReferenceException(GetType().Name + " has been destroyed") : m_gameObject; }
            internal set { m_gameObject = value; }
        }
        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Here enabled is a plain field, so setting it calls nothing; in Unity it is a property
        /// whose change runs OnEnable or OnDisable.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }
    }

    public class ScriptableObject : Object { }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    /// <summary>
    /// Positions are kept local to the parent; only translation is modelled.
    /// </summary>
    public class Transform : Component
    {
        private Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();

        public Vector3 localPosition;

        public Vector3 position
        {
            get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
            set { localPosition = m_parent == null ? value : value - m_parent.position; }
        }

        public Transform parent
        {
            get { return m_parent; }
            set { SetParent(value, true); }
        }

        public Transform GetChild(int index) { return m_children[index]; }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            m_parent?.m_children.Remove(this);
            m_parent = newParent;
            m_parent?.m_children.Add(this);
            if (worldPositionStays)
            {
                position = world;
            }
            Engine.Awaken(m_gameObject);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        /// <summary>
        /// Here x and y are always 0 and the size is sizeDelta; Unity's rect is offset by the pivot
        /// and sized from the anchors too, so the two agree only for a zero pivot with coinciding
        /// anchors.
        /// </summary>
        public Rect rect { get { return new Rect(0, 0, sizeDelta.x, sizeDelta.y); } }
    }
}
