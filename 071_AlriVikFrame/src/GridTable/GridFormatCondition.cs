/*
 * A grid format condition with a Name, so conditions on a GridControlBase's view can be replaced
 * or removed by name. Remove deletes every match inside one init and data-update batch and skips
 * the batch when nothing matches.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Linq;
using AlriVik.Frame.Controls;

namespace AlriVik.Frame.GridTable
{
    public class GridFormatCondition : FormatCondition
    {
        public string Name { get; set; }
        public GridFormatCondition() : base() { }
        public GridFormatCondition(string name) : base() { this.Name = name; }

        public static void Add(AlriVik.Frame.Controls.GridControlBase grid, GridFormatCondition fc)
        {
            // Removes only the first condition with the same name before adding; names are
            // compared with ==, so two null names count as equal.
            var format = grid.IView.FormatConditions.OfType<GridFormatCondition>().FirstOrDefault(m => m.Name == fc.Name);
            if (format != null) grid.IView.FormatConditions.Remove(format);
            grid.IView.FormatConditions.Add(fc);
        }
        public static void Remove(GridControlBase grid, Func<GridFormatCondition, bool> func)
        {
            var formats = grid.IView.FormatConditions.OfType<GridFormatCondition>().Where(func).ToList();
            if (formats.Count== 0) return;
            grid.BeginInit();
            grid.BeginDataUpdate();
            foreach (var item in formats)
                grid.IView.FormatConditions.Remove(item);
            grid.EndDataUpdate();
            grid.EndInit();

        }
    }
}
