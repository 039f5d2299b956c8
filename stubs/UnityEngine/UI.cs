// Stand-in for the Unity engine's API (UnityEngine.UI), which can't run here.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// Something drawn; there is no renderer, so a cross fade sets the alpha at once.
    /// </summary>
    public class Graphic : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            color.a = alpha;
        }
    }

    /// <summary>
    /// A text label.
    /// </summary>
    public class Text : Graphic
    {
        public string text;
    }

    /// <summary>
    /// A plain image.
    /// </summary>
    public class Image : Graphic
    {
    }

    /// <summary>
    /// An image that shows a texture.
    /// </summary>
    public class RawImage : Graphic
    {
        public Texture texture;
    }

    /// <summary>
    /// A button; a click is onClick.Invoke.
    /// </summary>
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    /// <summary>
    /// The toggles that are switched on one at a time.
    /// </summary>
    public class ToggleGroup : Behaviour
    {
        internal List<Toggle> _toggles = new List<Toggle>();
    }

    /// <summary>
    /// A check box; a new value fires onValueChanged, after its group's other toggles are
    /// switched off.
    /// </summary>
    public class Toggle : Behaviour
    {
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        bool _is_on;
        ToggleGroup _group;

        public ToggleGroup group
        {
            get { return _group; }
            set
            {
                _group = value;
                value?._toggles.Add(this);
            }
        }

        public bool isOn
        {
            get { return _is_on; }
            set
            {
                if (value == _is_on)
                    return;

                if (value && _group != null)
                {
                    foreach (Toggle other in _group._toggles.ToArray())
                    {
                        if (other != this)
                            other.isOn = false;
                    }
                }
                _is_on = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
