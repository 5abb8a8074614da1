/*
 * Moves a grid's focused row one place in display order and renumbers the rows' ODR to match. Rows
 * are read again from the frame's data source on each call, and only rows whose data implements
 * IODR can move or be numbered. Move saves the changed rows in one undo transaction, then
 * refreshes and refocuses the moved row.
 */
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Model;
using ZALRIZA.Undo;
using AlriVik.Frame.Common;

namespace ZALRIZA.AppBase.DataView
{
    /// <summary>
    /// 表格行的排序（IODR.ODR）：焦点行按显示顺序上移、下移一位
    /// </summary>
    public class GridIODRSort
    {
        private readonly FrameViewCore _frame;

        public GridIODRSort(FrameViewCore frame)
        {
            _frame = frame;
        }

        /// <summary>显示顺序中的行</summary>
        private List<RollbackItem> Rows => _frame.DataSource?.OfType<RollbackItem>().ToList() ?? new List<RollbackItem>();

        public bool CanOdrdeUp()
        {
            var rows = Rows;
            // Needs a focused row that is present in display order and not first; with no focused
            // row the result is false.
            return _frame.FocusedRow?.Value is IODR && rows.IndexOf(_frame.FocusedRow) > 0;
        }

        public bool CanOdrdeDown()
        {
            var rows = Rows;
            var index = rows.IndexOf(_frame.FocusedRow);
            return _frame.FocusedRow?.Value is IODR && index >= 0 && index < rows.Count - 1;
        }

        /// <summary>
        /// Swaps the focused row with its neighbour and numbers the rows' ODR 1..n in the new order; every row
        /// whose ODR changed is saved, as one undo step.
        /// </summary>
        internal void Move(int by)
        {
            var rows = Rows;
            var focused = _frame.FocusedRow;
            var index = rows.IndexOf(focused);
            // Rows whose data is not IODR still take part in the swap but get no number.
            if (!(focused?.Value is IODR) || index < 0 || index + by < 0 || index + by >= rows.Count)
                return;
            rows[index] = rows[index + by];
            rows[index + by] = focused;
            var items = rows.Where(m => m.Value is IODR).ToList();
            // Every IODR row is renumbered 1..n in the new order. For example, A(3), B(7), C(9)
            // with C moved up become A=1, C=2, B=3.
            items.ForEach(m => m.BeginEdit());
            for (int i = 0; i < items.Count; i++)
                ((IODR)items[i].Value).ODR = i + 1;
            items.ForEach(m => m.EndEdit());
            using (Transaction.Create(_frame.DataView.Am, false))
            {
                // Only rows whose Backup is not empty after EndEdit are saved.
                foreach (var changed in items.Where(m => m.Backup.Count > 0))
                    _frame.DataView.UpdateAction(changed);
            }
            _frame.DataSource.Refresh();
            _frame.SetFocused(focused);
        }
    }
}
