/*
 * Lists every FeatureType as a toggle row and remembers the last filter whose toggle changed. The
 * apply button raises OnFilterApply with that filter, and the reset button raises OnFilterReset.
 * All of this is set up in Initialize, which AnnotationPanelInstance calls once from Awake.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Diva.Events;

namespace Diva.Interface
{
    using Diva.Volume;

    public class FiltersPanelInstance : AnnotationPanel
    {
        public event EnumEventHandler OnFilterApply;
        public event NoParametersEventHandler OnFilterReset;
        public GameObject _filters_list_gameobject;
        public GameObject _filter_entry_prefab;
        public ToggleGroup _toggle_group;
        public Button _apply_filter_button, _reset_filter_button;

        FeatureType _selected_filter;

        public override void Initialize()
        {
            _widget_type = WidgetType.Filters;

            float total_height = 0;
            foreach (FeatureType filter in System.Enum.GetValues(typeof(FeatureType)))
            {
                GameObject filter_entry_instance = Instantiate(_filter_entry_prefab);
                FiltersEntryInstance filter_entry = filter_entry_instance.GetComponent<FiltersEntryInstance>();
                filter_entry.SetFilter(filter, _toggle_group, _filters_list_gameobject.transform);
                //* Add callback for each entry
                filter_entry._toggle.onValueChanged.AddListener(delegate (bool a){
                    SelectFilter(filter_entry.GetFilter());
                });

                total_height += filter_entry_instance.GetComponent<RectTransform>().rect.height;
            }

            // The list keeps its width and takes the summed entry heights as its height.
            Rect rect = _filters_list_gameobject.GetComponent<RectTransform>().rect;
            _filters_list_gameobject.GetComponent<RectTransform>().sizeDelta = new Vector2(rect.width, total_height);

            //* Apply button
            _apply_filter_button.onClick.AddListener(delegate
            {
                // _selected_filter holds FeatureType's default value until a toggle changes.
                OnFilterApply.Invoke(_selected_filter);
            });

            //* Reset button
            _reset_filter_button.onClick.AddListener(delegate
            {
                OnFilterReset();
            });
        }

        public override bool DataExists()
        {
            // Always true, so ActivatePanel always shows this panel even without annotation data.
            return true;
        }

        public override void UpdateData(System.Object data)
        {
            // Only clears with deactivate false, which nulls the data and keeps the panel active;
            // the filter rows built in Initialize stay.
            ClearAnnotations(false);
        }

        //* Private

        void SelectFilter(FeatureType filter)
        {
            _selected_filter = filter;
        }
    }
}
