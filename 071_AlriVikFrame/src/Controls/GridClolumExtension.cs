/*
 * Extension helpers that look up grid columns by name to read their edit settings or pin them.
 */
using DevExpress.Xpf.Grid;
using System.Windows;

namespace AlriVik.Frame.Controls
{
    public static class GridClolumExtension
    {
        /// <summary>
        /// Null when no column has that name or its settings are not of type T.
        /// </summary>
        public static T ColumnEditSettings<T>(this GridControlBase grid, string colName) where T : DependencyObject
        {
            return grid.Columns[colName]?.EditSettings as T;
        }


        public static void ColumnFixed(this GridControlBase grid, FixedStyle style, params string[] colNames)
        {
            foreach (var colName in colNames)
            {
                grid.Columns[colName].Fixed = style;
            }
        }
    }
}
