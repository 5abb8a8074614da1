/*
 * Replaces the grid's columns with a supplied set each time ColumnsSource is assigned.
 */
using System.Collections.Generic;
using DevExpress.Xpf.Grid;

namespace AlriVik.Frame.Controls
{
    public partial class GridControlBase
    {
        private IEnumerable<GridColumn> _ColumnsSource;

        /// <summary>
        /// 表格的列：设置时以这些列替换现有的列
        /// </summary>
        public IEnumerable<GridColumn> ColumnsSource
        {
            get { return _ColumnsSource; }
            set
            {
                _ColumnsSource = value;
                // The columns are cleared before the null check, so assigning null leaves the grid
                // with no columns.
                Columns.Clear();
                if (value == null) return;
                foreach (var column in value)
                    Columns.Add(column);
            }
        }
    }
}
