/*
 * Holds one filter choice as a toggle row. SetFilter stores the feature type, labels the toggle
 * with its name, joins the toggle group and parents the row, and GetFilter returns the stored
 * type.
 */
using UnityEngine;
using UnityEngine.UI;
using Diva.Events;

namespace Diva.Interface
{
    using Diva.Volume;

    public class FiltersEntryInstance : MonoBehaviour
    {
        FeatureType _filter_type;

        public Toggle _toggle;
        public Text _feature_label;

        public void SetFilter(FeatureType filter_type, ToggleGroup toggle_group, Transform parent)
        {
            _filter_type = filter_type;
            _feature_label.text = filter_type.ToString();
            _toggle.group = toggle_group;

            transform.SetParent(parent);
        }

        public FeatureType GetFilter()
        {
            return _filter_type;
        }
    }
}
