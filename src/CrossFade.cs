using UnityEngine;
using UnityEngine.UI;

namespace Diva.Utilities
{
    /// <summary>
    /// Fades its object's graphic in each time the object is enabled.
    /// </summary>
    public class CrossFade : MonoBehaviour
    {
        public float _cross_fade_time;

        private void OnEnable()
        {
            Graphic graphic = GetComponent<Graphic>();
            graphic.CrossFadeAlpha(0.0f, 0.0f, true);
            graphic.CrossFadeAlpha(1.0f, _cross_fade_time, true);
        }
    }
}
