// Stand-in for the Unity engine's API (UnityEngine.Events), which can't run here.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>
    /// Base of the engine's events; a copy made by Instantiate starts with none of their
    /// listeners.
    /// </summary>
    public abstract class UnityEventBase
    {
    }

    /// <summary>
    /// An event without arguments.
    /// </summary>
    public class UnityEvent : UnityEventBase
    {
        UnityAction _calls;

        public void AddListener(UnityAction call) { _calls += call; }
        public void RemoveAllListeners() { _calls = null; }
        public void Invoke() { _calls?.Invoke(); }
    }

    /// <summary>
    /// An event with one argument.
    /// </summary>
    public class UnityEvent<T0> : UnityEventBase
    {
        UnityAction<T0> _calls;

        public void AddListener(UnityAction<T0> call) { _calls += call; }
        public void RemoveAllListeners() { _calls = null; }
        public void Invoke(T0 arg0) { _calls?.Invoke(arg0); }
    }
}
