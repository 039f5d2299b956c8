using UnityEngine;
using UnityEngine.EventSystems;
using Diva.Events;

namespace Diva.Interface
{
    /// <summary>
    /// Raises a click with its channel on pointer up, or saves the channel when the press was held
    /// long; the press time is recorded on pointer down.
    /// </summary>
    public class ChannelClickEventEmitter : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public event OnVolumeChannelPointerClickedEventHandler OnPointerClickEvent;
        public event UintEventHandler OnSaveChannel;
        public uint _channel;

        const float SAVE_HOLD_SECONDS = 1f;

        float _time_pressed;

        public void OnPointerDown(PointerEventData event_data)
        {
            _time_pressed = Time.realtimeSinceStartup;
        }

        public void OnPointerUp(PointerEventData event_data)
        {
            // A release after a long hold saves the channel; any other release is a click, with no
            // check that the pointer is still over the element.
            if (Time.realtimeSinceStartup - _time_pressed >= SAVE_HOLD_SECONDS)
                OnSaveChannel?.Invoke(_channel);
            else
                OnPointerClickEvent?.Invoke(event_data, _channel);
        }
    }
}
