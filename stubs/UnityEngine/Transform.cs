// Stand-in for the Unity engine's API (Transform, RectTransform), which can't run here.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A game object's place in the hierarchy.
    /// </summary>
    public class Transform : Component
    {
        internal Transform _parent;
        internal List<Transform> _children = new List<Transform>();

        public Transform parent => _parent;
        public int childCount => _children.Count;

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        public void SetParent(Transform parent)
        {
            _parent?._children.Remove(this);
            _parent = parent;
            parent?._children.Add(this);
            gameObject.Refresh();
        }
    }

    /// <summary>
    /// A transform with a size; anchors are not modelled, so its rect is its sizeDelta.
    /// </summary>
    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        public Vector2 sizeDelta;
        public Rect rect => new Rect(sizeDelta.x, sizeDelta.y);

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            if (axis == Axis.Horizontal)
                sizeDelta.x = size;
            else
                sizeDelta.y = size;
        }
    }
}
