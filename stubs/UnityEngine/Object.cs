// Stand-in for the Unity engine's object tree: Object, GameObject, Component, Behaviour, MonoBehaviour.
// There are no scene or prefab files, so a lookup that misses (GetComponent, FindWithTag) adds a blank object.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Marks a field filled from the prefab; the UI kit stand-in binds it to a child of the same name.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeFieldAttribute : Attribute
    {
    }

    public class Object
    {
        private string objectName = string.Empty;
        internal bool destroyed;

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        /// <summary>Copies a GameObject or Component with its whole tree (see ObjectCloner), or any other object shallowly.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            return (T)ObjectCloner.Clone(original);
        }

        /// <summary>Destroys the object at the end of the current frame (EngineLoop.FlushDestroys).</summary>
        public static void Destroy(Object obj) => EngineLoop.QueueDestroy(obj);

        public static void DontDestroyOnLoad(Object target)
        {
        }

        public override string ToString() => name + " (" + GetType().Name + ")";
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new RectTransform();
            Attach(transform);
            EngineLoop.Register(this);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        /// <summary>The first component of that type (or a subtype); a blank one is added if none exists and the type can be made.</summary>
        public Component GetComponent(Type type)
        {
            Component found = GetExistingComponent(type);
            if (found != null || type.IsAbstract || type.IsInterface)
            {
                return found;
            }
            return AddComponent(type);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type) => AddComponent(type, null);

        /// <summary>Adds the component; beforeAwake runs before Awake (the UI kit binds prefab fields there).</summary>
        internal Component AddComponent(Type type, Action<Component> beforeAwake)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                return transform;
            }
            if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type))
            {
                return null;
            }
            var component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            beforeAwake?.Invoke(component);
            EngineLoop.SendAwake(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            EngineLoop.Track(component);
        }

        /// <summary>The first active GameObject with the tag; a blank one with that tag is made if none exists.</summary>
        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in EngineLoop.Objects)
            {
                if (go.tag == tag && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return new GameObject(tag) { tag = tag };
        }

        // ---- Host-facing (not part of Unity's API): lookups that never add anything ----

        public T GetExistingComponent<T>() => (T)(object)GetExistingComponent(typeof(T));

        public Component GetExistingComponent(Type type) => components.Find(type.IsInstanceOfType);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject?.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>Awake, Start, Update, OnDestroy and OnApplicationQuit are found by name and called by EngineLoop.</summary>
    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>
    /// Instantiate: copies the tree (names, tags, active flags, local position/scale) and each component's fields.
    /// References to objects inside the copied tree point at their copies; UnityEvents become fresh, empty ones
    /// (runtime listeners are not copied). The copy's root has no parent and sits at the original's world position.
    /// </summary>
    internal static class ObjectCloner
    {
        private const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static Object Clone(Object original)
        {
            if (original is GameObject go)
            {
                return CloneTree(go);
            }
            var component = (Component)original;
            GameObject copy = CloneTree(component.gameObject);
            return copy.components[component.gameObject.components.IndexOf(component)];
        }

        private static GameObject CloneTree(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CopyObjects(original, map, pairs);
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = original.transform.position;
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                EngineLoop.SendAwake(pair.Value);
            }
            return copy;
        }

        private static GameObject CopyObjects(GameObject original, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component component in original.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                var clone = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.Attach(clone);
                map[component] = clone;
                pairs.Add(new KeyValuePair<Component, Component>(component, clone));
            }
            foreach (Transform child in original.transform.Children)
            {
                CopyObjects(child.gameObject, map, pairs).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        private static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
        {
            for (Type type = source.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(FieldFlags))
                {
                    object value = field.GetValue(source);
                    if (value is Object obj && map.TryGetValue(obj, out Object mapped))
                    {
                        value = mapped;
                    }
                    else if (value is Events.UnityEvent unityEvent)
                    {
                        value = Activator.CreateInstance(unityEvent.GetType(), true);
                    }
                    field.SetValue(target, value);
                }
            }
        }
    }
}
