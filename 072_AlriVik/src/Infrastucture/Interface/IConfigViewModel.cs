/*
 * Contract for a configuration view that exposes its caption and the command that saves it.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using Prism.Regions;
namespace AlriVik.Infrastucture.Interface
{
    /// <summary>
    /// 编辑界面
    /// </summary>
    public interface IConfigViewModel
    {
        string Caption { get; }
        System.Windows.Input.ICommand SaveCommand { get; }

    }
}
