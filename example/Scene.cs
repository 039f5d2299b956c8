/*
 * Builds the whole interface in code under a root that stays inactive until every field is wired,
 * then activates it so that each behaviour now active wakes with its references already set. The
 * side panel gets one hidden child per panel-typed public field, found by reflection, and the
 * counter and filters panels are then filled in through those fields. The entry prefabs sit under
 * a separate inactive object that is never switched on. Four channel emitters and the yes or no
 * dialog, whose parts go into Globals, hang under the root.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Diva;
using Diva.Interface;

namespace Example
{
    /// <summary>
    /// Builds in code what the engine's scene would hold, and wakes it as a scene load does.
    /// </summary>
    public static class Scene
    {
        /// <summary>
        /// The emitters are returned through the out parameter because Program also needs them,
        /// indexed by channel.
        /// </summary>
        public static AnnotationPanelInstance Build(out ChannelClickEventEmitter[] emitters)
        {
            GameObject root = new GameObject("Scene");
            // A new object starts active, so the root is switched off first; otherwise behaviours
            // would wake while their fields are still unset.
            root.SetActive(false);
            //* Prefabs are assets outside the scene, so they never wake
            GameObject assets = new GameObject("Assets");
            // Nothing under this object ever wakes, while an Instantiate copy of a prefab has no
            // parent and wakes on its own.
            assets.SetActive(false);

            AnnotationPanelInstance panel = Add<AnnotationPanelInstance>("SidePanel", root);
            panel._text_annotation = Add<Text>("Label", panel.gameObject);
            panel._icon_annotation = Add<RawImage>("Icon", panel.gameObject);
            panel._background_color = Add<Image>("Background", panel.gameObject).gameObject;
            panel._file_buttons = Add<RectTransform>("FileButtons", root).gameObject;
            panel._open_annotation = Add<Button>("Open", panel._file_buttons);
            panel._save_annotation = Add<Button>("Save", panel._file_buttons);
            panel._export_annotation = Add<Button>("Export", panel._file_buttons);
            panel._delete_annotation = Add<Button>("Delete", panel._file_buttons);
            panel._toggle_annotation = Add<Button>("Toggle", panel._file_buttons);

            //* One hidden child of the panel parent for each panel field
            panel._panel_parent = Add<RectTransform>("Panels", panel.gameObject).gameObject;
            // Each public field whose type derives from AnnotationPanel gets its own object, named
            // after the field's type.
            foreach (FieldInfo field in typeof(AnnotationPanelInstance).GetFields())
            {
                if (!field.FieldType.IsSubclassOf(typeof(AnnotationPanel)))
                    continue;

                // The component of the field's type is added at creation, and
                // GetComponent<AnnotationPanel> below finds that same instance.
                GameObject panel_object = new GameObject(field.FieldType.Name, typeof(RectTransform), field.FieldType);
                panel_object.transform.SetParent(panel._panel_parent.transform);
                // Hidden on its own flag, so each panel stays hidden when the root wakes.
                panel_object.SetActive(false);
                field.SetValue(panel, panel_object.GetComponent<AnnotationPanel>());
            }

            // This depends on the loop above: _counter_panel_instance is filled there only if it
            // is one of the panel fields.
            CounterPanelInstance counter = panel._counter_panel_instance;
            counter._toggle_group = Add<ToggleGroup>("Counts", counter.gameObject);
            counter._colors_parent = Add<RectTransform>("Colors", counter.gameObject).gameObject;
            // One colour object per LABEL_COLORS entry, matching the four point lists made by
            // Counts in Program.
            counter._color_gameobjects = new GameObject[Constants.LABEL_COLORS.Length];
            for (int i = 0; i < Constants.LABEL_COLORS.Length; i++)
                counter._color_gameobjects[i] = Add<RectTransform>("Color" + i, counter._colors_parent).gameObject;

            CountEntryInstance count_entry = Add<CountEntryInstance>("CountEntry", assets);
            // Add always gives a RectTransform, so the cast-free GetComponent<RectTransform> finds
            // it.
            count_entry.GetComponent<RectTransform>().sizeDelta = new Vector2(300.0f, 30.0f);
            count_entry._background_image = count_entry.gameObject.AddComponent<Image>();
            count_entry._number_text = Add<Text>("Number", count_entry.gameObject);
            count_entry._x = Add<Text>("X", count_entry.gameObject);
            count_entry._y = Add<Text>("Y", count_entry.gameObject);
            count_entry._z = Add<Text>("Z", count_entry.gameObject);
            count_entry._delete_button = Add<Button>("Delete", count_entry.gameObject);
            count_entry._toggle = Add<Toggle>("Toggle", count_entry.gameObject);
            counter._count_entry_prefab = count_entry.gameObject;

            FiltersPanelInstance filters = panel._filters_panel_instance;
            filters._filters_list_gameobject = Add<RectTransform>("List", filters.gameObject).gameObject;
            filters._toggle_group = Add<ToggleGroup>("Filters", filters.gameObject);
            filters._apply_filter_button = Add<Button>("Apply", filters.gameObject);
            filters._reset_filter_button = Add<Button>("Reset", filters.gameObject);

            FiltersEntryInstance filter_entry = Add<FiltersEntryInstance>("FilterEntry", assets);
            filter_entry.GetComponent<RectTransform>().sizeDelta = new Vector2(300.0f, 30.0f);
            filter_entry._toggle = Add<Toggle>("Toggle", filter_entry.gameObject);
            filter_entry._feature_label = Add<Text>("Label", filter_entry.gameObject);
            filters._filter_entry_prefab = filter_entry.gameObject;

            // Four emitters with channels 0 to 3; the channel command in Program indexes this
            // array.
            emitters = new ChannelClickEventEmitter[4];
            for (int i = 0; i < emitters.Length; i++)
            {
                emitters[i] = Add<ChannelClickEventEmitter>("Channel" + i, root);
                emitters[i]._channel = (uint)i;
            }

            Globals._yes_no_dialog = Add<RectTransform>("YesNo", root).gameObject;
            // Hidden on its own flag, so waking the root leaves it hidden until YesNoChoice shows
            // it.
            Globals._yes_no_dialog.SetActive(false);
            Globals._yes_no_text = Add<Text>("Question", Globals._yes_no_dialog);
            Globals._yes_button = Add<Button>("Yes", Globals._yes_no_dialog);
            Globals._no_button = Add<Button>("No", Globals._yes_no_dialog);

            // Waking the root runs Awake and then OnEnable on each behaviour that is now active in
            // the hierarchy; the hidden panels, the hidden dialog and everything under Assets stay
            // asleep.
            root.SetActive(true);
            return panel;
        }

        /// <summary>
        /// A new child of parent with a RectTransform and a T.
        /// </summary>
        static T Add<T>(string name, GameObject parent) where T : Component
        {
            // When T is RectTransform, GetComponent returns the object's own transform, which is
            // how Add<RectTransform> gives a bare child.
            GameObject child = new GameObject(name, typeof(RectTransform), typeof(T));
            child.transform.SetParent(parent.transform);
            return child.GetComponent<T>();
        }
    }
}
