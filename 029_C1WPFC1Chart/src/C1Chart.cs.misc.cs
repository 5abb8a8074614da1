/*
 * Backs the public Children collection. Adding an element also adds it to the internal Grid, and
 * removing or clearing takes it out of the Grid again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Collections.ObjectModel;

namespace C1.WPF.C1Chart
{
    partial class C1Chart
    {
        #region ** fields

        /// <summary>
        /// Created lazily by CoerceData and CoerceView and kept, so repeated coercion returns the
        /// same objects.
        /// </summary>
        private ChartData _defaultData;
        private ChartView _defaultView;

        #endregion

        #region ** initialization and invalidation

        #region coerce callbacks

        private class ChartUIElementCollection : Collection<UIElement>
        {
            private C1Chart _chart;

            public ChartUIElementCollection(C1Chart chart)
            {
                _chart = chart;
            }

            /// <summary>
            /// Each child is taken out of the Grid before the collection itself is emptied.
            /// </summary>
            protected override void ClearItems()
            {
                foreach (UIElement child in this)
                {
                    if (_chart.InternalChildren.Contains(child))
                    {
                        _chart.InternalChildren.Remove(child);
                    }
                }
                base.ClearItems();
            }

            /// <summary>
            /// New items are appended to the Grid whatever the index, so Grid order can differ from
            /// collection order.
            /// </summary>
            protected override void InsertItem(int index, UIElement item)
            {
                base.InsertItem(index, item);
                _chart.InternalChildren.Add(item);
            }

            protected override void RemoveItem(int index)
            {
                UIElement item = this[index];
                if (_chart.InternalChildren.Contains(item))
                {
                    _chart.InternalChildren.Remove(item);
                }
                base.RemoveItem(index);
            }

            protected override void SetItem(int index, UIElement item)
            {
                base.SetItem(index, item);
            }
        }
        #endregion
        #endregion
    }
}
