// Stand-in for the Unity engine's API (Vector2, Vector3, Rect, Color), which can't run here.
namespace UnityEngine
{
    /// <summary>
    /// A 2D vector.
    /// </summary>
    public record struct Vector2(float x, float y);

    /// <summary>
    /// A 3D vector; equal values are one HashSet key.
    /// </summary>
    public record struct Vector3(float x, float y, float z);

    /// <summary>
    /// A rectangle's size.
    /// </summary>
    public record struct Rect(float width, float height);

    /// <summary>
    /// A colour with alpha.
    /// </summary>
    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new Color(1f, 0f, 0f, 1f);
        public static Color green => new Color(0f, 1f, 0f, 1f);
        public static Color blue => new Color(0f, 0f, 1f, 1f);
        public static Color yellow => new Color(1f, 0.92f, 0.016f, 1f);
    }
}
