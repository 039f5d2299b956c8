// Stand-in for the Unity engine's API (UnityEngine.GameObject), which can't run here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// An object of the scene: a transform, its components and its own active flag.
    /// </summary>
    public class GameObject : Object
    {
        List<Component> _components = new List<Component>();
        bool _active_self = true;

        public Transform transform { get; private set; }
        public bool activeSelf => _active_self;
        public bool activeInHierarchy => _active_self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// RectTransform among the types makes the transform a RectTransform.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)Attach(Array.IndexOf(components, typeof(RectTransform)) < 0 ? new Transform() : new RectTransform());
            // Behaviours given here are not woken, unlike Unity, which runs Awake and OnEnable at
            // once on a new active object; here they wake at the next SetActive on the object or
            // on an ancestor.
            foreach (Type type in components)
            {
                if (type != typeof(RectTransform))
                    Attach((Component)Activator.CreateInstance(type));
            }
        }

        public void SetActive(bool value)
        {
            _active_self = value;
            Refresh();
        }

        public T GetComponent<T>()
        {
            foreach (Component component in _components)
            {
                if (component is T found)
                    return found;
            }
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = (T)Attach(new T());
            (component as MonoBehaviour)?.Sync(activeInHierarchy);
            return component;
        }

        Component Attach(Component component)
        {
            component._game_object = this;
            _components.Add(component);
            return component;
        }

        /// <summary>
        /// Wakes and enables the behaviours of the subtree that have become active in the
        /// hierarchy, and marks the others as disabled.
        /// </summary>
        internal void Refresh()
        {
            // Going inactive here only clears the enabled mark, unlike Unity, which calls
            // OnDisable on each behaviour that leaves the active hierarchy.
            bool active = activeInHierarchy;
            foreach (Component component in _components.ToArray())
                (component as MonoBehaviour)?.Sync(active);

            foreach (Transform child in transform._children.ToArray())
                child.gameObject.Refresh();
        }

        internal GameObject Copy(Dictionary<Object, Object> copies)
        {
            GameObject copy = (GameObject)Clone();
            copies[this] = copy;
            copy._components = new List<Component>();
            foreach (Component component in _components)
            {
                Component component_copy = (Component)component.Clone();
                if (component_copy is MonoBehaviour behaviour)
                    behaviour._awoken = behaviour._enabled = false;

                copies[component] = component_copy;
                copy._components.Add(component_copy);
            }

            copy.transform = (Transform)copies[transform];
            copy.transform._parent = null;
            copy.transform._children = new List<Transform>();
            foreach (Transform child in transform._children)
            {
                Transform child_copy = child.gameObject.Copy(copies).transform;
                child_copy._parent = copy.transform;
                copy.transform._children.Add(child_copy);
            }
            return copy;
        }
    }
}
