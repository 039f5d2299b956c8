using System.Collections.Generic;
using System.Collections.Concurrent;
using UnityEngine;
using UnityEngine.UI;
using Diva.Events;
using Diva.DataStructures;
using Diva.Utilities;

namespace Diva.Interface
{
    using Diva.Volume;

    public class CounterPanelInstance : AnnotationPanel
    {
        public event IntVector3EventHandler OnCounterDelete;
        public ToggleGroup _toggle_group;
        public GameObject _count_entry_prefab;
        public GameObject _colors_parent;
        public GameObject[] _color_gameobjects;

        public override void Initialize()
        {
            _widget_type = WidgetType.Counter;
        }

        /// <summary>
        /// True only when at least one colour holds a count; null data, wrong type or all empty
        /// arrays give false.
        /// </summary>
        public override bool DataExists()
        {
            if (!(_annotation_data is CounterData actual_annotation_data) ||
                actual_annotation_data._counts is null)
                return false;

            for (int i = 0; i < actual_annotation_data._counts.Length; i++)
            {
                if (actual_annotation_data._counts[i].Length != 0)
                    return true;
            }

            return false;
        }

        public override void UpdateData(System.Object data)
        {
            // Removes rows from a previous update before rebuilding; the panel stays active.
            ClearAnnotations(false);

            CounterData counter_data = (CounterData)data;
            // Set before DataExists, which reads this field.
            _annotation_data = counter_data; //? For utilities like annotation saving to take affect, this needs to be set to the updated value

            if (!DataExists())
            {
                // With no counts the panel is hidden and its data dropped.
                ClearAnnotations(true);
                Debug.Log("Counter annotation data is null");
                return;
            }

            //? Avoid duplicates
            HashSet<Vector3>[] independent_counts = new HashSet<Vector3>[Constants.LABEL_COLORS.Length];
            // One set per label colour, so the same point under two colours gives two rows.
            for (int i = 0; i < Constants.LABEL_COLORS.Length; i++)
                independent_counts[i] = new HashSet<Vector3>();

            //? For each color index
            for (int i = 0; i < counter_data._counts.Length; i++)
            {
                float counter_dimension = 0;
                int number = 0;
                //? For each count
                for (int j = 0; j < counter_data._counts[i].Length; j++)
                {
                    // Counts must have no more colour groups than LABEL_COLORS and
                    // _color_gameobjects, or indexing throws.
                    Vector3 vector = counter_data._counts[i][j];
                    if(independent_counts[i].Contains(vector))
                        continue;

                    independent_counts[i].Add(vector);

                    GameObject count_entry_instance = Instantiate(_count_entry_prefab);
                    //? Sets: number (for this group of colors), color index, toggle group,
                    //? and parent as the corresponding color object (to categorize the counts by color)
                    CountEntryInstance count_entry = count_entry_instance.GetComponent<CountEntryInstance>();
                    count_entry.SetEntry(++number, i, vector, _toggle_group, _color_gameobjects[i].transform);
                    count_entry.OnCountDelete += CounterDelete;

                    // Heights add up only for created rows, so a colour with no counts shrinks to
                    // zero.
                    counter_dimension += count_entry_instance.GetComponent<RectTransform>().rect.height;
                }
                //? Set the color of each category section to match the size of the counts inside
                _color_gameobjects[i].GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, counter_dimension);
            }

            //? Set the size of the Color parent to match the size of the counts of all categories
            float counter_height = 0;
            // Reads the category heights just set above to size the parent.
            for (int i = 0; i < _color_gameobjects.Length; i++)
                counter_height += _color_gameobjects[i].GetComponent<RectTransform>().rect.height;

            _colors_parent.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, counter_height);
        }

        public override void ClearAnnotations(bool deactivate)
        {
            //? Delete children from categories
            for (int i = 0; i < _color_gameobjects.Length; i++)
            {
                // Iterates backwards because Destroy detaches children over frames and indexing
                // from the end stays valid.
                for (int j = _color_gameobjects[i].transform.childCount - 1; j >= 0; j--)
                    Destroy(_color_gameobjects[i].transform.GetChild(j).gameObject);
            }

            _annotation_data = null;
            gameObject.SetActive(!deactivate);
        }

        /// <summary>
        /// Removes the row at once; the owner gets the colour and position to delete the underlying
        /// count.
        /// </summary>
        private void CounterDelete(System.Object counter_entry_object)
        {
            CountEntryInstance counter_entry = (CountEntryInstance)counter_entry_object;
            Destroy(counter_entry.gameObject);

            OnCounterDelete?.Invoke(counter_entry._color_index, counter_entry._position);
        }
    }
}
