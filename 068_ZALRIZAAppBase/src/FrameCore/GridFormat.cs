/*
 * Adds cell highlighting to a DevExpress grid. Each call builds a GridFormatCondition that paints
 * one field's cell background whenever the expression is true, registers it on the grid and
 * returns it.
 */
using DevExpress.Xpf.Core.ConditionalFormatting;
using DevExpress.Xpf.Grid;
using AlriVik.Frame.Controls;
using AlriVik.Frame.GridTable;
using System.Windows.Media;

namespace ZALRIZA.AppBase.FrameCore
{
    public static class GridFormat
    {
        public static GridFormatCondition FormatNeedInput(GridControlBase GridControl, string fieldName, string expression)
        {
            // This shorthand uses the field name as the condition ID and red as the color.
            return FormatNeedInput(GridControl, fieldName, fieldName, expression, Brushes.Red);
        }

        /// <summary>
        /// With ApplyToRow set to false, the color covers only the named field's cell, not the
        /// whole row.
        /// </summary>
        public static GridFormatCondition FormatNeedInput(GridControlBase GridControl,string id, string fieldName,string expression, Brush color)
        {
             var Format = new GridFormatCondition(id)
            {
                Expression = expression,
                FieldName = fieldName,
                Format=new Format { Background=color },
                ApplyToRow = false,
                IsEnabled = true,
                ValueRule = ConditionRule.Expression,
            };
            GridFormatCondition.Add(GridControl, Format);
            return Format;
        }
    }
}
