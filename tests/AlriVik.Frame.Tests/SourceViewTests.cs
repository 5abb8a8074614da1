/*
 * Tests of the AlriVik.Frame.Common collections and notifications. They check that a view made
 * from a buffer follows the buffer's adds and removes. They check that the view orders items by
 * its named sort keys and keeps only what its filter passes, and that DeferRefresh holds refreshes
 * back until the handle is disposed. They also check that a SourceFilter passes only items meeting
 * every condition, and that subscriptions run only when the named property changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using AlriVik.Frame.Common;
using Prism.Mvvm;
using Xunit;

namespace AlriVik.Frame.Tests
{
    public class SourceViewTests
    {
        public class Row
        {
            public string Group { get; set; }
            public int No { get; set; }
        }

        [Fact]
        public void View_FollowsTheBuffer_WithItsFilterAndSortKeys()
        {
            var a = new Row { Group = "b", No = 1 };
            var b = new Row { Group = "a", No = 2 };
            var c = new Row { Group = "a", No = 1 };
            var buffer = SourceCollection<object>.Create();
            buffer.Add(a);
            buffer.Add(b);
            var view = buffer.CreateView();
            Assert.Equal(new object[] { a, b }, view);

            view.SetSort("Group", m => ((Row)m).Group, ListSortDirection.Ascending);
            view.SetSort("No", m => ((Row)m).No, ListSortDirection.Descending);
            buffer.Add(c);
            // Group ascending, then No descending: b (a, 2) comes before c (a, 1), and a (Group b)
            // comes last.
            Assert.Equal(new object[] { b, c, a }, view);

            // a key set again under its name replaces the old one and keeps its place
            view.SetSort("No", m => ((Row)m).No, ListSortDirection.Ascending);
            // With No now ascending inside the same Group key: c (a, 1), then b (a, 2), then a (b,
            // 1).
            Assert.Equal(new object[] { c, b, a }, view);

            view.Filter = m => ((Row)m).No == 1;
            Assert.Equal(new object[] { c, a }, view);
            // The view keeps its sort order, while SourceFilterCollection lists the passing items
            // in buffer order.
            Assert.Equal(new object[] { a, c }, view.SourceFilterCollection);

            buffer.Remove(c);
            Assert.Equal(new object[] { a }, view);
        }

        [Fact]
        public void DeferRefresh_RefreshesOnceWhenDisposed()
        {
            var buffer = SourceCollection<object>.Create();
            var view = buffer.CreateView();
            using (view.DeferRefresh())
            {
                buffer.Add(new Row());
                buffer.Add(new Row());
                // While deferred, the view stays empty even though the buffer already holds two
                // rows.
                Assert.Empty(view);
                Assert.True(view.UseDeferRefresh);
            }
            Assert.False(view.UseDeferRefresh);
            Assert.Equal(2, view.Count);
        }

        [Fact]
        public void SourceFilter_KeepsOnlyItemsThatPassEveryCondition()
        {
            var filter = new SourceFilter<int>();
            Assert.True(filter.IsTrue(1));
            filter["even"] = k => k % 2 == 0;
            Assert.False(filter.IsTrue(1));
            Assert.True(filter.IsTrue(4));
            // 4 passes "even" but fails the extra k < 3 condition, so the result is false.
            Assert.False(filter.IsTrue("small", 4, k => k < 3));
        }

        public class Frame : BindableBase
        {
            private RollbackItem _focusedRow;
            public RollbackItem FocusedRow { get => _focusedRow; set => SetProperty(ref _focusedRow, value); }
            private string _other;
            public string Other { get => _other; set => SetProperty(ref _other, value); }
        }

        [Fact]
        public void Subscribe_RunsOnTheNamedProperty_WithTheRowsData()
        {
            var frame = new Frame();
            var seen = new List<Row>();
            var rows = new List<RollbackItem>();
            INotifyPropertyChangedEx.Subscribe<Row>(frame, () => frame.FocusedRow, seen.Add);
            frame.SubscribeListeners<RollbackItem>(() => frame.FocusedRow, rows.Add);

            var row = new Row { No = 7 };
            frame.FocusedRow = new RollbackItem(null, row);
            frame.Other = "x";
            frame.FocusedRow = null;

            // Setting Other adds no entry. The Row subscriber gets the row wrapped in the
            // RollbackItem, then null when FocusedRow is cleared.
            Assert.Equal(new[] { row, null }, seen);
            Assert.Equal(2, rows.Count);
            Assert.Null(rows[1]);
        }
    }
}
