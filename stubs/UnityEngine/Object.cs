// Stand-in for the Unity engine's API (UnityEngine.Object), which can't run here.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of what the engine holds; copies and destroys game objects.
    /// </summary>
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies the whole hierarchy: references inside it point at the copies, events start
        /// empty, and the copy has no parent.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = original.Copy(copies);
            foreach (Object clone in copies.Values)
                (clone as Component)?.Relink(copies);

            copy.Refresh();
            return copy;
        }

        /// <summary>
        /// Takes a game object out of its parent at once and deactivates it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject game_object)
            {
                game_object.transform.SetParent(null);
                game_object.SetActive(false);
            }
        }

        internal Object Clone()
        {
            return (Object)MemberwiseClone();
        }
    }
}
