// Stand-in for the Unity engine's API (Texture, Resources, Time, Debug, HeaderAttribute), which
// can't run here.
using System;
using System.Diagnostics;

namespace UnityEngine
{
    /// <summary>
    /// An image asset.
    /// </summary>
    public class Texture : Object
    {
    }

    /// <summary>
    /// Loads the project's resources; the art is missing, so each load is a blank placeholder
    /// named after its path.
    /// </summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            return new T { name = path };
        }
    }

    /// <summary>
    /// The engine's clock.
    /// </summary>
    public static class Time
    {
        static readonly Stopwatch _clock = Stopwatch.StartNew();

        public static float realtimeSinceStartup => (float)_clock.Elapsed.TotalSeconds;
    }

    /// <summary>
    /// The engine's log, written to standard output.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// A heading over fields in the engine's editor.
    /// </summary>
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
