namespace Diva.DataStructures
{
    /// <summary>
    /// Base of the data that a tool panel holds.
    /// </summary>
    public class AnnotationData
    {
    }
}
