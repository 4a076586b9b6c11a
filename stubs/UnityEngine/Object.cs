// Stand-in for Unity: objects, GameObjects, components and transforms, with Instantiate copying a
// whole hierarchy as Unity does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o)
        {
            return o is not null && !o.destroyed;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = Copy(source, map);
            foreach (KeyValuePair<object, object> pair in map.ToArray())
            {
                if (pair.Key is Component from && from is not Transform)
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }
            copy.transform.localPosition = position;
            copy.SetActive(source.activeSelf);
            return (T)map[original];
        }

        // Builds the copy inactive, so nothing in it wakes before its fields are set.
        private static GameObject Copy(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.active = false;
            map[source] = copy;
            map[source.transform] = copy.transform;
            ((RectTransform)copy.transform).sizeDelta = ((RectTransform)source.transform).sizeDelta;
            copy.transform.localPosition = source.transform.localPosition;
            foreach (Component component in source.components.Skip(1))
            {
                map[component] = copy.Attach(component.GetType());
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = Copy(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false);
                childCopy.active = child.gameObject.active;
            }
            return copy;
        }

        private static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(from);
                    if (value is UnityEventBase unityEvent)
                    {
                        value = unityEvent.Copy(target => target != null && map.TryGetValue(target, out object mapped) ? mapped : target);
                    }
                    else if (value != null && map.TryGetValue(value, out object mapped))
                    {
                        value = mapped;
                    }
                    field.SetValue(to, value);
                }
            }
        }

        public static void Destroy(Object obj)
        {
            GameObject gameObject = (GameObject)obj;
            foreach (GameObject child in gameObject.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject))
            {
                child.destroyed = true;
                child.components.ForEach(c => c.destroyed = true);
                Engine.objects.Remove(child);
            }
            gameObject.transform.SetParent(null);
        }

        public static T FindAnyObjectByType<T>() where T : Object
        {
            foreach (GameObject gameObject in Engine.objects)
            {
                T component = gameObject.activeInHierarchy ? gameObject.GetComponent<T>() : null;
                if (component)
                {
                    return component;
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            Attach(typeof(RectTransform));
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Engine.Wake(this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        // Depth first, over active objects only unless includeInactive is set.
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(this, found, includeInactive);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject gameObject, List<T> found, bool includeInactive)
        {
            if (!includeInactive && !gameObject.activeInHierarchy)
            {
                return;
            }
            found.AddRange(gameObject.components.OfType<T>());
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                Collect(child.gameObject, found, includeInactive);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = Attach(type);
            Engine.Wake(this);
            return component;
        }

        // A class with no parameterless constructor is made without running one, as Unity does.
        internal Component Attach(Type type)
        {
            Component component = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                ? (Component)Activator.CreateInstance(type, true)
                : (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Transform parent { get => parentTransform; set => SetParent(value); }
        public int childCount => children.Count;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parentTransform = newParent;
            parent?.children.Add(this);
            if (worldPositionStays)
            {
                position = world;
            }
            Engine.Wake(gameObject);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }
}
