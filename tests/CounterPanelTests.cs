/*
 * Feeds CounterData into the counter panel, with one point array per label colour, and reads back
 * the rows built under each colour's object. It then drives each row's delete button through the
 * yes/no dialog held in Globals. Each test gets its own scene from the field initializer, because
 * xUnit creates a new instance of the class for every test. Rows reads a colour's children in
 * order, so row order and numbering can be checked by index.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Diva;
using Diva.DataStructures;
using Diva.Interface;
using Example;

namespace Tests
{
    /// <summary>
    /// Listing counted points by label colour, and deleting one after yes.
    /// </summary>
    public class CounterPanelTests
    {
        /// <summary>
        /// Only the counter panel is kept from the built scene; the emitters are discarded.
        /// </summary>
        readonly CounterPanelInstance _counter = Scene.Build(out _)._counter_panel_instance;
        readonly Vector3 _a = new Vector3(1.0f, 2.0f, 3.0f), _b = new Vector3(4.5f, 5.0f, 6.0f), _c = new Vector3(7.0f, 8.0f, 9.0f);
        readonly Vector3[] _none = new Vector3[0];

        /// <summary>
        /// An index into the result is the row's position within that colour's list, because
        /// children are read in child order.
        /// </summary>
        CountEntryInstance[] Rows(int color_index)
        {
            Transform color = _counter._color_gameobjects[color_index].transform;
            List<CountEntryInstance> rows = new List<CountEntryInstance>();
            for (int i = 0; i < color.childCount; i++)
                rows.Add(color.GetChild(i).GetComponent<CountEntryInstance>());
            return rows.ToArray();
        }

        /// <summary>
        /// Each argument is one colour's point array in colour index order, and every test passes
        /// four.
        /// </summary>
        void Show(params Vector3[][] counts)
        {
            _counter.UpdateData(new CounterData { _counts = counts });
        }

        [Fact]
        public void CountsAreListedUnderTheirColourNumberedWithinIt()
        {
            Show(new[] { _a, _b, _c }, new[] { _c }, _none, _none);

            Assert.True(_counter.gameObject.activeSelf);
            CountEntryInstance[] rows = Rows(0);
            // Numbering restarts at 1 in each colour, as the single row of colour 1 below also
            // shows.
            Assert.Equal(new[] { "1", "2", "3" }, System.Array.ConvertAll(rows, row => row._number_text.text));
            // 4.5f is expected as "4.5" and 5.0f as "5.0", so whole numbers keep one decimal
            // place.
            Assert.Equal(new[] { "4.5", "5.0", "6.0" }, new[] { rows[1]._x.text, rows[1]._y.text, rows[1]._z.text });
            Color tint = Constants.LABEL_COLORS[0];
            // The row background is expected to be the colour's label colour with alpha lowered to
            // 0.125.
            tint.a = 0.125f;
            Assert.Equal(tint, rows[0]._background_image.color);
            Assert.Equal("1", Assert.Single(Rows(1))._number_text.text);
            Assert.Empty(Rows(2));
        }

        [Fact]
        public void ARepeatedPointMakesOneRowInItsColourAndLeavesNoHole()
        {
            // _a appears twice in colour 0 but makes one row, so rows are numbered 1 then 2 with
            // no gap; the same point in colour 1 still gets its own row there.
            Show(new[] { _a, _a, _b }, new[] { _a }, _none, _none);

            Assert.Equal(new[] { "1", "2" }, System.Array.ConvertAll(Rows(0), row => row._number_text.text));
            Assert.Equal(_a, Assert.Single(Rows(1))._position);
        }

        [Fact]
        public void EmptyCountsHideTheCounterPanel()
        {
            Show(new[] { _a }, _none, _none, _none);
            // A second update with every array empty must also clear the rows left by the first
            // update.
            Show(_none, _none, _none, _none);

            Assert.False(_counter.gameObject.activeSelf);
            Assert.Empty(Rows(0));
        }

        [Fact]
        public void YesOnTheDialogDeletesTheRowAndRaisesItsColourAndPosition()
        {
            List<(int, Vector3)> deleted = new List<(int, Vector3)>();
            _counter.OnCounterDelete += (color_index, position) => deleted.Add((color_index, position));
            Show(_none, new[] { _a, _b }, _none, _none);

            // Pressing delete only opens the dialog; nothing is raised until yes is pressed.
            Rows(1)[1]._delete_button.onClick.Invoke();
            Assert.True(Globals._yes_no_dialog.activeSelf);
            Assert.Empty(deleted);

            Globals._yes_button.onClick.Invoke();
            Assert.False(Globals._yes_no_dialog.activeSelf);
            // The event carries colour index 1 and the deleted point _b, and that row is removed,
            // leaving _a.
            Assert.Equal(new[] { (1, _b) }, deleted);
            Assert.Equal(_a, Assert.Single(Rows(1))._position);
        }

        [Fact]
        public void NoOnTheDialogDeletesNothing()
        {
            int deletes = 0;
            _counter.OnCounterDelete += (color_index, position) => deletes++;
            Show(new[] { _a }, _none, _none, _none);

            Rows(0)[0]._delete_button.onClick.Invoke();
            // No closes the dialog and leaves both the delete count and the row unchanged.
            Globals._no_button.onClick.Invoke();

            Assert.False(Globals._yes_no_dialog.activeSelf);
            Assert.Equal(0, deletes);
            Assert.Single(Rows(0));
        }
    }
}
