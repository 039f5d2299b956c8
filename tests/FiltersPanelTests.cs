/*
 * Checks that the filters panel lists one toggle entry for each FeatureType value and that the
 * applied filter reaches OnFilterApply as an Enum. It also checks that picking a second filter
 * turns the first one off. The constructor subscribes to OnFilterApply before each test, and Entry
 * finds an entry by scanning the list's children for a matching GetFilter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Diva.Interface;
using Diva.Volume;
using Example;

namespace Tests
{
    /// <summary>
    /// Listing the volume filters to pick, apply or reset one.
    /// </summary>
    public class FiltersPanelTests
    {
        readonly FiltersPanelInstance _filters = Scene.Build(out _)._filters_panel_instance;
        readonly List<Enum> _applied = new List<Enum>();

        public FiltersPanelTests()
        {
            _filters.OnFilterApply += filter => _applied.Add(filter);
        }

        /// <summary>
        /// Returns null when no entry has the filter, so a failed lookup shows up as a null
        /// dereference in the caller.
        /// </summary>
        FiltersEntryInstance Entry(FeatureType filter)
        {
            Transform list = _filters._filters_list_gameobject.transform;
            for (int i = 0; i < list.childCount; i++)
            {
                FiltersEntryInstance entry = list.GetChild(i).GetComponent<FiltersEntryInstance>();
                if (entry.GetFilter() == filter)
                    return entry;
            }
            return null;
        }

        [Fact]
        public void APickedFilterIsAppliedAndResetIsRaised()
        {
            Assert.Equal(Enum.GetValues<FeatureType>().Length, _filters._filters_list_gameobject.transform.childCount);
            Assert.Equal("Sobel", Entry(FeatureType.Sobel)._feature_label.text);

            // The stub toggle is switched by setting isOn; applying the filter is a separate
            // button click.
            Entry(FeatureType.Sobel)._toggle.isOn = true;
            _filters._apply_filter_button.onClick.Invoke();
            Assert.Equal(new Enum[] { FeatureType.Sobel }, _applied);

            int resets = 0;
            _filters.OnFilterReset += () => resets++;
            _filters._reset_filter_button.onClick.Invoke();
            Assert.Equal(1, resets);
        }

        [Fact]
        public void PickingASecondFilterReplacesTheFirst()
        {
            Entry(FeatureType.Sobel)._toggle.isOn = true;
            // Median going on is expected to turn Sobel off through the stub ToggleGroup, so apply
            // reports only Median.
            Entry(FeatureType.Median)._toggle.isOn = true;
            _filters._apply_filter_button.onClick.Invoke();

            Assert.False(Entry(FeatureType.Sobel)._toggle.isOn);
            Assert.Equal(new Enum[] { FeatureType.Median }, _applied);
        }
    }
}
