using System.Collections.Generic;
using UnityEngine;

namespace Diva.Utilities
{
    /// <summary>
    /// General helpers.
    /// </summary>
    public static class General
    {
        /// <summary>
        /// A unique identifier; AnnotationPanelInstance only aliases it.
        /// </summary>
        public class UUID
        {
        }

        /// <summary>
        /// Adds every descendant of parent, depth first.
        /// </summary>
        public static void GetAllChildren(Transform parent, ref List<Transform> children)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                children.Add(child);
                GetAllChildren(child, ref children);
            }
        }
    }
}
