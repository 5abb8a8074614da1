/*
 * Extension helpers for DevExpress grid views: they size and template the row indicator from the
 * app setting, replace the edit form with content bound from the view's data context, and route
 * cell editor mouse events to a grid view.
 */
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;
using AlriVik.Common.Config;
using AlriVik.Frame.Controls.GridTable;
using AlriVik.Infrastucture.Common;

namespace AlriVik.Frame.Controls
{
    public static class ITableViewExtension
    {
        /// <summary>
        /// 开启或关闭GridView索引列
        /// </summary>
        /// <param name="view"></param>
        public static void SetRowIndicator(this ITableView view)
        {
            // A width of 0 hides the indicator column, but the template below is still assigned
            // either way.
            view.IndicatorWidth = AppSet.Instance.ShowIndicator ? 35 : 0;
            view.RowIndicatorContentTemplate = XmlUtil.ResourceDictionaryFromUri<DataTemplate>("/AlriVik.Frame;component/Controls/GridTable/Templates/RowIndicatorContentTemplate.xaml", "RowIndicator");
        }

        /// <summary>
        /// 重写编辑对话框，重写绑定命令
        /// </summary>
        /// <param name="view"></param>
        public static void SetCustomizeEditForm(this ITableView view)
        {
            var EditFormTemplate = new FrameworkElementFactory(typeof(ContentControl));
            // The path is resolved against the data context the grid gives the edit form template,
            // so the view's DataContext must expose EditPanel or the form shows nothing.
            EditFormTemplate.SetBinding(ContentControl.ContentProperty, new System.Windows.Data.Binding("Source.View.DataContext.EditPanel"));
            view.EditFormTemplate = new DataTemplate() { VisualTree = EditFormTemplate };
        }
        /// <summary>
        /// 注册GridView事件
        /// </summary>
        public static void RegisterClassHandler(IGridView gridView)
        {
            // Class handlers fire for every LightweightCellEditor in the application, so the given
            // grid view receives these four mouse events from cells of any grid.
            EventManager.RegisterClassHandler(typeof(LightweightCellEditor), UIElement.MouseDownEvent, new RoutedEventHandler(gridView.RegisterMouseEvent));
            EventManager.RegisterClassHandler(typeof(LightweightCellEditor), UIElement.MouseUpEvent, new RoutedEventHandler(gridView.RegisterMouseEvent));
            EventManager.RegisterClassHandler(typeof(LightweightCellEditor), UIElement.MouseLeaveEvent, new RoutedEventHandler(gridView.RegisterMouseEvent));
            EventManager.RegisterClassHandler(typeof(LightweightCellEditor), UIElement.MouseEnterEvent, new RoutedEventHandler(gridView.RegisterMouseEvent));
        }
    }
}
