// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform). Unity is not here: this holds the members the game's
// scripts call, plus the few a host needs to build a scene, so the scripts run under .NET.
// Destroy takes effect at the frame's end, as in Unity; a destroyed object equals null.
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
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        /// <summary>Clones a GameObject with its children and components: fields are copied, references
        /// inside the clone point into the clone, references to assets stay shared.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned here, and a component passed in throws
            // InvalidCastException. Unity's Instantiate instead clones the component's GameObject
            // and returns the matching component of the copy.
            var source = (GameObject)original;
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(source, map);
            foreach (var component in map.Values.OfType<Component>())
                Remap(component, map);
            copy.name = source.name + "(Clone)";
            copy.transform.parentTransform = null;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.AddToScene(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = (GameObject)source.MemberwiseClone();
            map[source] = copy;
            copy.components = new List<Component>();
            foreach (var component in source.components)
            {
                var clone = (Component)component.MemberwiseClone();
                if (clone is MonoBehaviour behaviour)
                    behaviour.awoken = behaviour.started = false;
                map[component] = clone;
                copy.components.Add(clone);
            }
            copy.transform = (Transform)map[source.transform];
            copy.transform.children = source.transform.children.Select(c => CloneTree(c.gameObject, map).transform).ToList();
            return copy;
        }

        static void Remap(Component component, Dictionary<Object, Object> map)
        {
            for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(component);
                    if (value is Object reference && map.TryGetValue(reference, out var mapped))
                        field.SetValue(component, mapped);
                    else if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
                    {
                        var copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object item && map.TryGetValue(item, out var mappedItem))
                                copy.SetValue(mappedItem, i);
                        field.SetValue(component, copy);
                    }
                }
            }
        }

        /// <summary>Marks the object; the engine destroys it at the frame's end (Engine.Frame).</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
                Engine.DestroyAtFrameEnd(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
                return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToList())
                    DestroyNow(child.gameObject);
                go.transform.parent = null;
                Engine.RemoveFromScene(go);
                foreach (var component in go.components)
                    component.destroyed = true;
            }
            else if (obj is Component component)
                component.gameObject.components.Remove(component);
            obj.destroyed = true;
        }

        /// <summary>The first live component of type T on an active object of the scene.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Components().OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool inScene;
        bool active = true;

        public Transform transform { get; internal set; }

        /// <summary>A new object in the scene; a RectTransform among the types makes it a UI object.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Of the listed types, only RectTransform is used, and only to pick the transform;
            // Unity's constructor also adds a component of each listed type.
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Engine.AddToScene(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return inScene && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            // Only a change to active calls the engine. Going inactive calls nothing here, while
            // Unity calls OnDisable on the object's enabled scripts.
            if (!was && activeInHierarchy)
                Engine.Enable(this);
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy && component is MonoBehaviour behaviour)
                Engine.Enable(behaviour);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        /// <summary>This object's component first, then the active children's, depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform)
                if (found == null && child.gameObject.activeSelf)
                    found = child.GetComponentInChildren<T>();
            return found;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// Returns nothing here; Unity's StartCoroutine returns a Coroutine that StopCoroutine can
        /// take.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            // World position is the parent's world position plus localPosition, ignoring the
            // parent's rotation and scale, which Unity applies. Rotation is a single world value
            // with no local one.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>Setting the parent keeps the world position, as Unity does.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get; set; }
    }
}
