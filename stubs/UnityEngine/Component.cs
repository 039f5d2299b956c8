// Stand-in for the Unity engine's API (Component, Behaviour, MonoBehaviour), which can't run here.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// A part of a game object.
    /// </summary>
    public class Component : Object
    {
        internal GameObject _game_object;

        public GameObject gameObject => _game_object;
        public Transform transform => _game_object.transform;

        public T GetComponent<T>()
        {
            return _game_object.GetComponent<T>();
        }

        /// <summary>
        /// Points the fields of a fresh copy at the copies of what they held, and empties its
        /// events.
        /// </summary>
        internal void Relink(Dictionary<Object, Object> copies)
        {
            for (Type type = GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(this);
                    if (value is Object original && copies.TryGetValue(original, out Object copy))
                        field.SetValue(this, copy);
                    else if (value is Delegate)
                        field.SetValue(this, null);
                    else if (value is UnityEventBase)
                        field.SetValue(this, Activator.CreateInstance(value.GetType()));
                }
            }
        }
    }

    /// <summary>
    /// A component that the engine can enable.
    /// </summary>
    public class Behaviour : Component
    {
    }

    /// <summary>
    /// A script: Awake runs once, and OnEnable each time, when it becomes active in the hierarchy.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken, _enabled;

        internal void Sync(bool active)
        {
            if (active == _enabled)
                return;

            _enabled = active;
            if (!active)
                return;

            if (!_awoken)
            {
                _awoken = true;
                Call("Awake");
            }
            Call("OnEnable");
        }

        void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }
}
