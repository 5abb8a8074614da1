/*
 * Sets grid filter strings in DevExpress criteria syntax and adds conditional formats. The string
 * builders wrap each value in single quotes and double any quote inside it. The grid extensions
 * assign the result to FilterString, where an empty or null string means no filter. The formatting
 * helpers add icon or background conditions driven by an expression through
 * GridFormatCondition.Add, or add a data bar through the view's FormatConditions.
 */
using DevExpress.Xpf.Core.ConditionalFormatting;
using DevExpress.Xpf.Grid;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using AlriVik.Frame.GridTable;
using AlriVik.Resource;

namespace AlriVik.Frame.Controls
{
    public static class GridExtension
    {
        public static void CreateExpression(this GridControlBase grid, string Express)
        {
            grid.FilterString = CreateExpression(Express, null);
        }

        public static void ExpressionSomethingIn(this GridControlBase grid, string Express, IEnumerable<string> Fields)
        {
            grid.FilterString = ExpressionSomethingIn(Express, Fields);
        }

        public static void ExpressionStrContains(this GridControlBase grid, string Field, string value)
        {
            // A null value gives an empty search text, and "O'Neil" becomes 'O''Neil'.
            grid.FilterString = $"Contains([{Field}], '{value?.Replace("'", "''")}')";
        }

        public static void ClearExpression(this GridControlBase grid)
        {
            grid.FilterString = null;
        }

        /// <summary>
        /// With fields, appends a quoted list after two spaces: "[Code] In" with {"A", "B'C"} gives
        /// "[Code] In  ('A','B''C')". Express becomes part of the format string, so any braces in
        /// it would be read as format placeholders.
        /// </summary>
        public static string CreateExpression(string Express, IEnumerable<string> Fields)
        {
            if (string.IsNullOrEmpty(Express)) 
                return "";

            if (Fields!= null && Fields.Count() != 0)
                return string.Format(Express + "  ({0})", string.Join(",", Fields?.Select(m => "'" + m?.Replace("'", "''") + "'")));
            else
                return Express;
        }
        public static string ExpressionSomethingIn(string Express, IEnumerable<string> Fields)
        {
            // Fields must not be null, since Count() is called on it directly. An empty list
            // yields "", which removes the filter rather than applying Express alone.
            if (Fields.Count() != 0)
                return CreateExpression(Express, Fields);
            else
                return "";
        }

        /// <summary>
        /// 添加图标条件格式
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="FieldName">字段名称</param>
        /// <param name="IcoText">显示文本</param>
        /// <param name="Express">表达式</param>
        public static void AddFormatIcon(this GridControlBase grid, string FieldName, string IcoText, string Express)
        {
            // The null resolves to the brush overload, because Express is a string and cannot fill
            // the ImageSource slot.
            AddFormatIcon(grid, FieldName, IcoText, Express, null);
        }

        public static void AddFormatIcon(this GridControlBase grid, string FieldName, string IcoText, string Express, SolidColorBrush brush)
        {
            // The icon text also serves as the condition id, and the brush colours the generated
            // text image.
            AddFormatIcon(grid, IcoText, FieldName, MetroIconPackExtension.TextImage(IcoText, brush), Express);
        }
        /// <summary>
        /// 标出需输入的单元格：表达式成立的行，该列以浅红色底显示
        /// </summary>
        public static void FormatNeedInput(this GridControlBase grid, string FieldName, string Express)
        {
            var condition = new GridFormatCondition("NeedInput_" + FieldName)
            {
                Expression = Express,
                FieldName = FieldName,
                Format = new Format() { Background = new SolidColorBrush(Color.FromRgb(0xFF, 0xC7, 0xCE)) },
                ApplyToRow = false,
                IsEnabled = true,
                ValueRule = ConditionRule.Expression
            };
            GridFormatCondition.Add(grid, condition);
        }
        /// <summary>
        /// Shows image in the FieldName cell of each row where Express holds; the rest of the row
        /// keeps its look.
        /// </summary>
        public static void AddFormatIcon(this GridControlBase grid, string id, string FieldName, ImageSource image, string Express)
        {
            var glist = new GridFormatCondition(id)
            {
                Expression = Express,
                FieldName = FieldName,
                Format = new Format() { Icon = image },
                ApplyToRow = false,
                IsEnabled = true,
                ValueRule = ConditionRule.Expression
            };
            GridFormatCondition.Add(grid, glist);
        }

        public static void AddFormatConitionto(this GridControlBase grid, params string[] colNames)
        {
            foreach(var colName in colNames)
            {
                grid.AddFormatConitionto(colName);
            }
        }
        public static void AddFormatConitionto(this GridControlBase grid, string colName)
        {
            //数据条件格式
            
            var FormatConditions = grid.IView.FormatConditions;
            // Draws a solid green data bar scaled to the column's values. The view must be an
            // ITableView, because IView is null otherwise.
            var dbfc = new DataBarFormatCondition()
            {
                FieldName = colName,
                PredefinedFormatName = "GreenSolidDataBar"
            };
            FormatConditions.Add(dbfc);
        }


    }
}
