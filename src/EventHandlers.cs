/*
 * Declares delegate signatures for event handlers taking a pointer event with a channel number, a
 * uint, an object, an int with a Vector3, an enum, or nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Diva.Events
{
    public delegate void OnVolumeChannelPointerClickedEventHandler(PointerEventData event_data, uint channel);
    public delegate void UintEventHandler(uint value);
    public delegate void ObjectEventHandler(System.Object value);
    public delegate void IntVector3EventHandler(int value, Vector3 vector);
    public delegate void EnumEventHandler(System.Enum value);
    public delegate void NoParametersEventHandler();
}
