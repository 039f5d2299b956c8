using UnityEngine;

namespace Diva
{
    /// <summary>
    /// Values shared across the program.
    /// </summary>
    public static class Constants
    {
        public static readonly Color[] LABEL_COLORS = { Color.red, Color.green, Color.blue, Color.yellow };
    }
}
