using UnityEngine.Events;

namespace Diva.Events
{
    /// <summary>
    /// Events that the desktop interface raises for the rest of the program.
    /// </summary>
    public static class DesktopInterfaceEvents
    {
        public static UnityEvent ResetVolumeEvent = new UnityEvent();
        public static UnityEvent LaunchSummaryEvent = new UnityEvent();
    }
}
