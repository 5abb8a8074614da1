using System.Windows;

namespace AlriVik.Infrastucture.Interface
{
    /// <summary>
    /// 编辑窗体基础接口
    /// </summary>
    public interface IEditForm
    {
        /// <summary>
        /// 编辑界面，由子类实现
        /// </summary>
        FrameworkElement EditPanel {get;}
    }
}
