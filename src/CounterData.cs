using UnityEngine;

namespace Diva.DataStructures
{
    /// <summary>
    /// Counted points, one array of points per label colour.
    /// </summary>
    public class CounterData : AnnotationData
    {
        public Vector3[][] _counts;
    }
}
