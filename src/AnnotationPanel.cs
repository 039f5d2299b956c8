/*
 * Base class for the panels that AnnotationPanelInstance hosts: the host sizes its container from
 * _panel_size and shows a panel only when DataExists returns true, which this default never does.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Diva.Events;
using Diva.DataStructures;
using Diva.Utilities;

namespace Diva.Interface
{
    using Diva.Volume;

    public class AnnotationPanel : MonoBehaviour
    {
        public Vector2 _panel_size = new Vector2(700.0f, 300.0f);
        public WidgetType _widget_type;
        public AnnotationData _annotation_data = null;
        public virtual void Initialize() { }
        public virtual void UpdateData(System.Object data) { }
        /// <summary>
        /// With deactivate false the data is dropped but the panel stays active; with true it is
        /// also hidden.
        /// </summary>
        public virtual void ClearAnnotations(bool deactivate) {
            _annotation_data = null;
            gameObject.SetActive(!deactivate);
        }
        public virtual bool DataExists() { return false; }
    }
}
