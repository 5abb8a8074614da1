/*
 * A grid view that receives mouse events from its cell editors and returns filter data as an
 * int-keyed dictionary.
 */
using System.Collections.Generic;
using System.Windows;

namespace AlriVik.Frame.Controls
{
    /// <summary>
    /// 表格视图，接收单元格编辑器的鼠标事件
    /// </summary>
    public interface IGridView
    {
        void RegisterMouseEvent(object sender, RoutedEventArgs e);
        Dictionary<int, object> DoUpdateFilterGrid();
    }
}
