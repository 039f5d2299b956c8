/*
 * Drives the interface from standard input. Main builds the scene through Scene.Build, hooks
 * printing handlers onto the panels' and emitters' events, then reads one command per line. Each
 * line is split into words, echoed, and handed to Run, which turns it into a call or a button
 * click on the built objects; Show then prints what is visible. Clicks and picks go through Shown,
 * so a command aimed at something hidden fails instead of acting. A failed command prints "not
 * done", and the loop goes on to the next line with the scene as that command left it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Diva;
using Diva.DataStructures;
using Diva.Events;
using Diva.Interface;
using Diva.Volume;

namespace Example
{
    /// <summary>
    /// Does the engine's part: builds and wakes the scene, hands each typed command on as a
    /// click, and prints what the screen would show.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Main sets both once from Scene.Build; Run and Show then read them, so every command acts
        /// on that one scene.
        /// </summary>
        static AnnotationPanelInstance _panel;
        static ChannelClickEventEmitter[] _emitters;

        public static void Main()
        {
            // Build has to come first, because each handler below hangs on an object that it
            // creates.
            _panel = Scene.Build(out _emitters);
            _panel._counter_panel_instance.OnCounterDelete += (color_index, position) =>
                Console.WriteLine($"event: OnCounterDelete colour {color_index} at {position.x},{position.y},{position.z}");
            _panel._filters_panel_instance.OnFilterApply += filter => Console.WriteLine($"event: OnFilterApply {filter}");
            _panel._filters_panel_instance.OnFilterReset += () => Console.WriteLine("event: OnFilterReset");
            // Build makes four emitters, and each one gets both handlers.
            foreach (ChannelClickEventEmitter emitter in _emitters)
            {
                emitter.OnPointerClickEvent += (event_data, channel) => Console.WriteLine($"event: OnPointerClickEvent channel {channel}");
                emitter.OnSaveChannel += channel => Console.WriteLine($"event: OnSaveChannel {channel}");
            }
            DesktopInterfaceEvents.ResetVolumeEvent.AddListener(() => Console.WriteLine("event: ResetVolumeEvent"));
            DesktopInterfaceEvents.LaunchSummaryEvent.AddListener(() => Console.WriteLine("event: LaunchSummaryEvent"));

            // Printing once before any input shows the state just after the scene wakes.
            Show();
            string line;
            // ReadLine gives null at the end of input, which ends the loop and the program.
            while ((line = Console.ReadLine()) != null)
            {
                // Repeated spaces give no empty words; a blank line gives zero words and is
                // skipped without an echo.
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;

                Console.WriteLine("> " + line);
                // Only three kinds of exception are caught: FormatException from a bad number,
                // enum or command; ArgumentException from Shown; and IndexOutOfRangeException from
                // a missing word or an index past an array. Show is skipped after a failure, and
                // any other exception ends the program.
                try
                {
                    Run(words);
                    Show();
                }
                catch (Exception exception) when (exception is FormatException || exception is ArgumentException || exception is IndexOutOfRangeException)
                {
                    Console.WriteLine("not done: " + line + " (" + exception.Message + ")");
                }
            }
        }

        /// <summary>
        /// words[0] picks the command and later words are its arguments; for example "delete 0 2"
        /// clicks the delete button of the second entry under colour 0, since entries are numbered
        /// from 1.
        /// </summary>
        static void Run(string[] words)
        {
            CounterPanelInstance counter = _panel._counter_panel_instance;
            FiltersPanelInstance filters = _panel._filters_panel_instance;
            switch (words[0])
            {
                // Parse ignores case, so "open counter" and "open Counter" both give
                // WidgetType.Counter.
                case "open": _panel.SetWidgetPanel(Parse<WidgetType>(words[1])); break;
                case "close": _panel.UnsetWidgetPanel(Parse<WidgetType>(words[1])); break;
                // For example "counts 0:1,2,3 2:4,5,6" gives colour 0 one point and colour 2 one
                // point, and leaves the other colours empty.
                case "counts": counter.UpdateData(Counts(words.Skip(1))); break;
                case "delete":
                    Transform color = counter._color_gameobjects[int.Parse(words[1])].transform;
                    Click(color.GetChild(int.Parse(words[2]) - 1).GetComponent<CountEntryInstance>()._delete_button);
                    break;
                case "yes": Click(Globals._yes_button); break;
                case "no": Click(Globals._no_button); break;
                // The toggle is set directly rather than clicked, but Shown still makes the
                // command fail while the filters list is hidden.
                case "pick":
                    FeatureType filter = Parse<FeatureType>(words[1]);
                    Toggle toggle = Entries().First(entry => entry.GetFilter() == filter)._toggle;
                    Shown(toggle);
                    toggle.isOn = true;
                    break;
                case "apply": Click(filters._apply_filter_button); break;
                case "reset": Click(filters._reset_filter_button); break;
                // A press, then a release; "channel 2 1.5" holds channel 2 for 1.5 seconds. The
                // sleep blocks the whole input loop, and the invariant culture makes "." the
                // decimal point in any locale.
                case "channel":
                    ChannelClickEventEmitter emitter = _emitters[int.Parse(words[1])];
                    emitter.OnPointerDown(new PointerEventData());
                    if (words.Length > 2)
                        Thread.Sleep(TimeSpan.FromSeconds(double.Parse(words[2], CultureInfo.InvariantCulture)));
                    emitter.OnPointerUp(new PointerEventData());
                    break;
                default: throw new FormatException("no such command");
            }
        }

        /// <summary>
        /// TryParse also accepts digits, and "99" would parse to a value with no name, which
        /// IsDefined rejects.
        /// </summary>
        static T Parse<T>(string word) where T : struct, Enum
        {
            if (Enum.TryParse(word, true, out T value) && Enum.IsDefined(value))
                return value;

            throw new FormatException("no " + typeof(T).Name + " " + word);
        }

        /// <summary>
        /// Points written as colour:x,y,z, gathered per LABEL_COLORS index.
        /// </summary>
        static CounterData Counts(IEnumerable<string> points)
        {
            // One list per LABEL_COLORS entry, so colour indexes run from 0 to 3 and anything else
            // throws IndexOutOfRangeException.
            List<Vector3>[] counts = Constants.LABEL_COLORS.Select(color => new List<Vector3>()).ToArray();
            foreach (string point in points)
            {
                // A word without ':' leaves parts with one element, so parts[1] throws.
                // float.Parse uses the current culture here, unlike the seconds of the channel
                // command.
                string[] parts = point.Split(':');
                float[] xyz = parts[1].Split(',').Select(float.Parse).ToArray();
                if (xyz.Length != 3)
                    throw new FormatException("a point is x,y,z");

                // For example "1:0.5,2,3" adds (0.5, 2, 3) to colour 1; anything after a second
                // ':' is ignored.
                counts[int.Parse(parts[0])].Add(new Vector3(xyz[0], xyz[1], xyz[2]));
            }
            // A colour with no points gets an empty array rather than null.
            return new CounterData { _counts = counts.Select(list => list.ToArray()).ToArray() };
        }

        /// <summary>
        /// The listeners are invoked directly, but only after Shown has passed.
        /// </summary>
        static void Click(Button button)
        {
            Shown(button);
            button.onClick.Invoke();
        }

        /// <summary>
        /// The engine hands clicks only to what is shown.
        /// </summary>
        static void Shown(Component target)
        {
            // activeInHierarchy is false under any hidden ancestor, even when the object's own
            // flag is on.
            if (!target.gameObject.activeInHierarchy)
                throw new ArgumentException(target.gameObject.name + " is not shown");
        }

        /// <summary>
        /// The list's children are read lazily, as the caller enumerates, so each call sees the
        /// current entries.
        /// </summary>
        static IEnumerable<FiltersEntryInstance> Entries()
        {
            Transform list = _panel._filters_panel_instance._filters_list_gameobject.transform;
            for (int i = 0; i < list.childCount; i++)
                yield return list.GetChild(i).GetComponent<FiltersEntryInstance>();
        }

        static void Show()
        {
            // With no icon texture the name prints as empty quotes.
            Console.WriteLine($"  widget {_panel.GetActiveWidgetPanel()}, label \"{_panel._text_annotation.text}\", icon \"{_panel._icon_annotation.texture?.name}\"");
            // Seen uses the object's own flag, so "shown" here may still be hidden by a parent,
            // unlike the panel list below, which uses activeInHierarchy.
            Console.WriteLine($"  side panel {Seen(_panel.gameObject)}, file buttons {Seen(_panel._file_buttons)}");
            Transform panels = _panel._panel_parent.transform;
            List<string> shown = new List<string>();
            for (int i = 0; i < panels.childCount; i++)
            {
                if (panels.GetChild(i).gameObject.activeInHierarchy)
                    shown.Add(panels.GetChild(i).gameObject.name);
            }
            Console.WriteLine("  panels shown: " + (shown.Count == 0 ? "none" : string.Join(", ", shown)));

            CounterPanelInstance counter = _panel._counter_panel_instance;
            // The active check sits in the loop condition, so no counts print while the counter
            // panel is hidden.
            for (int i = 0; counter.gameObject.activeInHierarchy && i < counter._color_gameobjects.Length; i++)
            {
                Transform color = counter._color_gameobjects[i].transform;
                for (int j = 0; j < color.childCount; j++)
                {
                    CountEntryInstance entry = color.GetChild(j).GetComponent<CountEntryInstance>();
                    Console.WriteLine($"  count colour {i}: {entry._number_text.text}  {entry._x.text} {entry._y.text} {entry._z.text}");
                }
            }
            // Entries are listed only while the filters panel is visible.
            if (_panel._filters_panel_instance.gameObject.activeInHierarchy)
                Console.WriteLine("  filters: " + string.Join(", ", Entries().Select(entry => entry._feature_label.text + (entry._toggle.isOn ? " on" : " off"))));
            if (Globals._yes_no_dialog.activeInHierarchy)
                Console.WriteLine($"  dialog \"{Globals._yes_no_text.text}\" yes / no");
        }

        static string Seen(GameObject game_object)
        {
            return game_object.activeSelf ? "shown" : "hidden";
        }
    }
}
