using UnityEngine;
using UnityEngine.EventSystems;
using Diva.Events;

namespace Diva.Interface
{
    /// <summary>
    /// Raises a click with its channel on pointer up; the press time is recorded on pointer down.
    /// </summary>
    public class ChannelClickEventEmitter : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public event OnVolumeChannelPointerClickedEventHandler OnPointerClickEvent;
        public event UintEventHandler OnSaveChannel;
        public uint _channel;

        float _time_pressed;

        public void OnPointerDown(PointerEventData event_data)
        {
            _time_pressed = Time.realtimeSinceStartup;
        }

        public void OnPointerUp(PointerEventData event_data)
        {
            // Fires on any release, with no check that the pointer is still over the element.
            OnPointerClickEvent?.Invoke(event_data, _channel);
        }
    }
}
