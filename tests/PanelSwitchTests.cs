/*
 * Opens and closes tools on the annotation panel with each kind of WidgetType. It checks which
 * child of _panel_parent is active, whether the panel itself and the file buttons are shown, and
 * which static events fire. ShownPanels lists the names of active children in order, so an empty
 * result means no tool panel is open. Listeners are added to static events in
 * DesktopInterfaceEvents, so parallel test runs are turned off for the whole assembly.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Diva.Events;
using Diva.Interface;
using Example;

//* DesktopInterfaceEvents and Globals are static, so the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Switching the side panel between tools by widget type.
    /// </summary>
    public class PanelSwitchTests
    {
        readonly AnnotationPanelInstance _panel = Scene.Build(out _);

        string[] ShownPanels()
        {
            Transform panels = _panel._panel_parent.transform;
            // Each index from Range is passed to GetChild, and inactive children are dropped
            // before their names are taken.
            return Enumerable.Range(0, panels.childCount).Select(panels.GetChild)
                .Where(child => child.gameObject.activeSelf).Select(child => child.gameObject.name).ToArray();
        }

        [Fact]
        public void OpeningAToolShowsOnlyItsPanelWithItsLabelAndIcon()
        {
            // The side panel takes its size from the chosen tool's _panel_size, so 500 by 400 is
            // expected on the root's RectTransform sizeDelta.
            _panel._filters_panel_instance._panel_size = new Vector2(500.0f, 400.0f);
            _panel.SetWidgetPanel(WidgetType.Filters);

            Assert.True(_panel.gameObject.activeSelf);
            Assert.Equal(new Vector2(500.0f, 400.0f), _panel.GetComponent<RectTransform>().sizeDelta);
            Assert.True(_panel._file_buttons.activeSelf);
            Assert.Equal("Filters", _panel._text_annotation.text);
            // The icon texture is expected to be named "Icons/" followed by the tool's label.
            Assert.Equal("Icons/Filters", _panel._icon_annotation.texture.name);
            Assert.Equal(new[] { nameof(FiltersPanelInstance) }, ShownPanels());

            // Ruler keeps the side panel visible but shows no tool panel under it.
            _panel.SetWidgetPanel(WidgetType.Ruler);
            Assert.True(_panel.gameObject.activeSelf);
            Assert.Empty(ShownPanels());
        }

        [Fact]
        public void ClosingAToolDropsItsDataAndHidesTheSidePanel()
        {
            _panel.SetWidgetPanel(WidgetType.Filters);
            Assert.True(_panel.IsWidgetPanelSet(WidgetType.Filters));

            // The data is set here first so that the test can see unsetting clear the tool's
            // _annotation_data back to null.
            _panel._filters_panel_instance._annotation_data = new Diva.DataStructures.AnnotationData();
            _panel.UnsetWidgetPanel(WidgetType.Filters);

            Assert.Null(_panel._filters_panel_instance._annotation_data);
            Assert.False(_panel.IsWidgetPanelSet(WidgetType.Filters));
            Assert.False(_panel.gameObject.activeSelf);
            Assert.False(_panel._file_buttons.activeSelf);
        }

        [Fact]
        public void ResetRaisesResetVolumeAndOpensNoPanel()
        {
            int resets = 0;
            DesktopInterfaceEvents.ResetVolumeEvent.AddListener(() => resets++);
            _panel.SetWidgetPanel(WidgetType.Filters);
            // Reset after Filters is expected to raise ResetVolumeEvent once, close the Filters
            // panel and leave the side panel shown.
            _panel.SetWidgetPanel(WidgetType.Reset);

            Assert.Equal(1, resets);
            Assert.Empty(ShownPanels());
            Assert.True(_panel.gameObject.activeSelf);
        }

        [Fact]
        public void SummaryHidesPanelAndButtonsAndLaunchesSummary()
        {
            int launches = 0;
            DesktopInterfaceEvents.LaunchSummaryEvent.AddListener(() => launches++);
            _panel.SetWidgetPanel(WidgetType.Summary);

            Assert.Equal(1, launches);
            Assert.False(_panel.gameObject.activeSelf);
            // Summary hides the file buttons as well, unlike DesktopClipper in the next test.
            Assert.False(_panel._file_buttons.activeSelf);
        }

        [Fact]
        public void DesktopClipperHidesThePanelButLeavesTheFileButtons()
        {
            _panel.SetWidgetPanel(WidgetType.Filters);
            _panel.SetWidgetPanel(WidgetType.DesktopClipper);

            Assert.False(_panel.gameObject.activeSelf);
            Assert.True(_panel._file_buttons.activeSelf);
        }

        [Fact]
        public void ChannelsOpenTheTransferFunctionPanelOnTheirChannel()
        {
            WidgetType[] channels = { WidgetType.Channel1, WidgetType.Channel2, WidgetType.Channel3, WidgetType.Channel4 };
            for (int i = 0; i < channels.Length; i++)
            {
                _panel.SetWidgetPanel(channels[i]);
                // Channel1 to Channel4 map to transfer function channels 0 to 3, set one after
                // another without closing the panel in between.
                Assert.Equal(i, _panel._transfer_function_panel_instance._channel);
            }
        }
    }
}
