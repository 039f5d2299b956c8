// Stand-in for the Unity engine's API (UnityEngine.EventSystems), which can't run here.
namespace UnityEngine.EventSystems
{
    /// <summary>
    /// What the engine tells of a pointer press or release.
    /// </summary>
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
