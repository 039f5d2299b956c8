/*
 * Hosts one annotation panel at a time for the chosen widget type. Awake maps each widget type to
 * its panel, with the four channel types sharing the transfer function panel. It then initializes
 * each distinct panel once and adds cross-fade components to active image and text children.
 * SetWidgetPanel hides every child of the panel parent and updates the header label and icon. It
 * then either activates the matching panel through ActivatePanel or hides this container, raising
 * the reset or summary event for those types. UnsetWidgetPanel clears a mapped panel's data and
 * hides the container and file buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Diva.Events;
using Diva.DataStructures;
using Diva.Utilities;

namespace Diva.Interface
{
    using Diva.Volume;
    using UUID = Utilities.General.UUID;

    public class AnnotationPanelInstance : MonoBehaviour
    {
        /// <summary>
        /// Filled in Awake, and several keys share one panel, so the values are not distinct.
        /// Reset, DesktopClipper and Summary have no entry, so IsWidgetPanelSet returns false for
        /// them and UnsetWidgetPanel only hides the container.
        /// </summary>
        public Dictionary<WidgetType, AnnotationPanel> _annotation_panel_dictionary = new Dictionary<WidgetType, AnnotationPanel>();

        public Button _open_annotation, _save_annotation, _export_annotation, _delete_annotation, _toggle_annotation;
        public RawImage _icon_annotation;
        public Text _text_annotation;
        /// <summary>
        /// Shown with any activated panel and hidden by Summary, the default case and
        /// UnsetWidgetPanel; DesktopClipper and Reset leave it as it was.
        /// </summary>
        public GameObject _file_buttons;

        /// <summary>
        /// UnsetAllPanels hides only the direct children of this object, so a panel placed deeper
        /// is not hidden when another one is chosen.
        /// </summary>
        public GameObject _panel_parent;
        public GameObject _background_color;

        /// <summary>
        /// Set before the switch runs, so it also records Reset, DesktopClipper, Summary and
        /// unmatched types, even though they show no panel.
        /// </summary>
        private WidgetType _active_widget;

        #region Annotation panels
        [Header("Information")]
        public InformationPanelInstance _information_panel_instance = null;

        [Header("Volume")]
        public VolumePanelInstance _volume_panel_instance = null;

        [Header("Counter")]
        public CounterPanelInstance _counter_panel_instance = null;

        [Header("Ruler")]
        public RulerPanelInstance _ruler_panel_instance = null;

        [Header("Player")]
        public PlayerPanelInstance _player_panel_instance = null;

        [Header("Spline")]
        public SplinePanelInstance _spline_panel_instance = null;

        [Header("Profiler")]
        public ProfilerPanelInstance _profiler_panel_instance = null;

        [Header("Screen Capture")]
        public ScreenCapturePanelInstance _screen_capture_panel_instance = null;

        [Header("Selector")]
        public SelectorPanelInstance _selector_panel_instance = null;

        [Header("Tagger")]
        public TaggerPanelInstance _tagger_panel_instance = null;

        [Header("Filters")]
        public FiltersPanelInstance _filters_panel_instance = null;

        [Header("Voxel Learning")]
        public VoxelLearningPanelInstance _voxel_learning_panel_instance = null;

        [Header("Volumetry")]
        public VolumetryPanelInstance _volumetry_panel_instance = null;

        [Header("Parameters")]
        public ParametersPanelInstance _parameters_panel_instance = null;

        [Header("Transfer Function")]
        public TransferFunctionPanelInstance _transfer_function_panel_instance = null;

        [Header("Transfer Function 2F")]
        public TransferFunction2FPanelInstance _transfer_function_2f_panel_instance = null;
        #endregion

        //* Functions
        public WidgetType GetActiveWidgetPanel()
        {
            return _active_widget;
        }

        public void SetWidgetPanel(WidgetType widget_type)
        {
            // Every call first hides all panels and sets the label and icon, so the header changes
            // even for types that only hide the container or raise an event.
            UnsetAllPanels();
            _active_widget = widget_type;
            _text_annotation.text = widget_type.ToString();
            _icon_annotation.texture = IconCache.GetIcon(widget_type);

            // Panel types go through ActivatePanel; Reset only raises its event and leaves the
            // container's own active state unchanged.
            switch (_active_widget)
            {
                case WidgetType.Information:
                    ActivatePanel(_information_panel_instance);
                    break;

                case WidgetType.Annotations:
                    ActivatePanel(_volume_panel_instance);
                    break;

                case WidgetType.Reset:
                    DesktopInterfaceEvents.ResetVolumeEvent.Invoke(); break; //? Completely reset the volume acquisition
                
                case WidgetType.DesktopClipper:
                    gameObject.SetActive(false); break; //? Hide the annotation panel since the clipping is done in the desktop view

                case WidgetType.Counter:
                    ActivatePanel(_counter_panel_instance);
                    break;

                case WidgetType.Ruler:
                    ActivatePanel(_ruler_panel_instance);
                    break;

                case WidgetType.Tagger:
                    ActivatePanel(_tagger_panel_instance);
                    break;

                case WidgetType.Selector:
                    ActivatePanel(_selector_panel_instance);
                    break;

                case WidgetType.Profiler:
                    ActivatePanel(_profiler_panel_instance);
                    break;

                case WidgetType.Player:
                    ActivatePanel(_player_panel_instance);
                    break;

                case WidgetType.Spline:
                    ActivatePanel(_spline_panel_instance);
                    break;

                case WidgetType.ScreenCapture:
                    ActivatePanel(_screen_capture_panel_instance);
                    break;

                case WidgetType.TransferFunction2F:
                    ActivatePanel(_transfer_function_2f_panel_instance);
                    break;

                case WidgetType.Filters:
                    ActivatePanel(_filters_panel_instance);
                    break;

                case WidgetType.VoxelLearning:
                    ActivatePanel(_voxel_learning_panel_instance);
                    break;

                case WidgetType.Volumetry:
                    ActivatePanel(_volumetry_panel_instance);
                    break;

                // Hides both the container and the file buttons before raising the summary event.
                case WidgetType.Summary:
                    gameObject.SetActive(false);
                    _file_buttons.SetActive(false);
                    DesktopInterfaceEvents.LaunchSummaryEvent.Invoke();
                    break;

                case WidgetType.Parameters:
                    ActivatePanel(_parameters_panel_instance);
                    break;

                // CHANNEL
                case WidgetType.Channel1:
                    // The four channel types share one transfer function panel. The channel index
                    // is zero-based and is set after activation, so Channel1 passes 0 and Channel4
                    // passes 3.
                    ActivatePanel(_transfer_function_panel_instance);
                    _transfer_function_panel_instance.SetChannel(0);
                    break;

                case WidgetType.Channel2:
                    ActivatePanel(_transfer_function_panel_instance);
                    _transfer_function_panel_instance.SetChannel(1);
                    break;

                case WidgetType.Channel3:
                    ActivatePanel(_transfer_function_panel_instance);
                    _transfer_function_panel_instance.SetChannel(2);
                    break;

                case WidgetType.Channel4:
                    ActivatePanel(_transfer_function_panel_instance);
                    _transfer_function_panel_instance.SetChannel(3);
                    break;

                // Types with no case here hide the container and file buttons without touching any
                // panel or its data.
                default:
                    gameObject.SetActive(false);
                    _file_buttons.SetActive(false);
                    break;
            }
        }

        public bool IsWidgetPanelSet(WidgetType widget_type)
        {
            // True only when the type is mapped and its panel's own active flag is set. Because
            // ActivatePanel shows a panel only when it has data, a chosen but empty panel reports
            // false. All four channel types give the same answer, since they share one panel.
            return _annotation_panel_dictionary.ContainsKey(widget_type) && _annotation_panel_dictionary[widget_type].gameObject.activeSelf;
        }

        public void UnsetWidgetPanel(WidgetType widget_type)
        {
            // For a channel type this clears the transfer function panel shared by all four
            // channels.
            if (_annotation_panel_dictionary.ContainsKey(widget_type)) //* Annotations dictionary
            {
                _annotation_panel_dictionary[widget_type].ClearAnnotations(true);
            }

            // The container and file buttons are hidden even when the type has no mapping.
            gameObject.SetActive(false);
            _file_buttons.SetActive(false);
        }

        public void UnsetAllPanels()
        {
            // Only deactivates the children; their annotation data is kept, so a later
            // ActivatePanel can show it again.
            for (int i = 0; i < _panel_parent.transform.childCount; ++i)
            {
                _panel_parent.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        //* Private
        private void ActivatePanel(AnnotationPanel annotation_panel)
        {
            UnsetAllPanels();

            //* Activate desired panel
            gameObject.SetActive(true);
            // The container takes the chosen panel's size, 700 by 300 unless that panel sets its
            // own.
            gameObject.GetComponent<RectTransform>().sizeDelta = annotation_panel._panel_size;
            _file_buttons.SetActive(true);
            // A panel is shown only if DataExists reports data, so an empty counter panel stays
            // hidden while the container and file buttons show. The filters panel always reports
            // true.
            annotation_panel.gameObject.SetActive(annotation_panel.DataExists());
        }

        //* MonoBehaviour Functions
        public void Awake()
        {
            // Dictionary.Add throws on a repeated key, so each widget type may appear only once in
            // this list.
            _annotation_panel_dictionary.Add(WidgetType.Annotations, _volume_panel_instance);
            _annotation_panel_dictionary.Add(WidgetType.Channel1, _transfer_function_panel_instance); //? Same panel
            _annotation_panel_dictionary.Add(WidgetType.Channel2, _transfer_function_panel_instance); //? Same panel
            _annotation_panel_dictionary.Add(WidgetType.Channel3, _transfer_function_panel_instance); //? Same panel
            _annotation_panel_dictionary.Add(WidgetType.Channel4, _transfer_function_panel_instance); //? Same panel
            _annotation_panel_dictionary.Add(WidgetType.Counter, _counter_panel_instance);
            _annotation_panel_dictionary.Add(WidgetType.Filters, _filters_panel_instance);
            _annotation_panel_dictionary.Add(WidgetType.Information, _information_panel_instance);
            _annotation_panel_dictionary.Add(WidgetType.Parameters, _parameters_panel_instance);
            _annotation_panel_dictionary.Add(WidgetType.Player, _player_panel_instance);
            _annotation_panel_dictionary.Add(WidgetType.Profiler, _profiler_panel_instance);
            _annotation_panel_dictionary.Add(WidgetType.Ruler, _ruler_panel_instance);
            _annotation_panel_dictionary.Add(WidgetType.ScreenCapture, _screen_capture_panel_instance);
            _annotation_panel_dictionary.Add(WidgetType.Selector, _selector_panel_instance);
            _annotation_panel_dictionary.Add(WidgetType.Spline, _spline_panel_instance);
            _annotation_panel_dictionary.Add(WidgetType.Tagger, _tagger_panel_instance);
            _annotation_panel_dictionary.Add(WidgetType.TransferFunction2F, _transfer_function_2f_panel_instance);
            _annotation_panel_dictionary.Add(WidgetType.VoxelLearning, _voxel_learning_panel_instance);
            _annotation_panel_dictionary.Add(WidgetType.Volumetry, _volumetry_panel_instance);
            // The HashSet drops the repeated transfer function panel, so its Initialize runs once
            // instead of four times.
            foreach (AnnotationPanel annotation_panel in new HashSet<AnnotationPanel>(_annotation_panel_dictionary.Values))
                annotation_panel.Initialize();

            #region Animations
            // The list is filled by General.GetAllChildren. Only children active at Awake get a
            // CrossFade, each with a fade time of 0.5.
            List<Transform> children_list = new List<Transform>();
            General.GetAllChildren(transform, ref children_list);
            foreach(Transform child in children_list)
            {
                if(child.gameObject.activeSelf)
                {
                    RawImage child_raw_image = child.GetComponent<RawImage>();
                    Text child_text = child.GetComponent<Text>();

                    // Both branches add the same component, so a child with both a RawImage and a
                    // Text still gets only one CrossFade.
                    if(child_raw_image != null)
                        child.gameObject.AddComponent<CrossFade>()._cross_fade_time = 0.5f;
                    else if(child_text != null)
                        child.gameObject.AddComponent<CrossFade>()._cross_fade_time = 0.5f;
                }
            }
            #endregion
        }
    }
}
