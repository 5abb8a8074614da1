/*
 * A dialog button command that also carries a name, its default and cancel roles, its visibility
 * and a free tag.
 */
using System.Windows;
using System.Windows.Input;

namespace AlriVik.Frame.EditForm
{
    /// <summary>
    /// 编辑对话框的按钮命令
    /// </summary>
    public interface IDialogCommand : ICommand
    {
        string Name { get; set; }
        bool IsDefault { get; set; }
        bool IsCancel { get; set; }
        Visibility Visibility { get; set; }
        object Tag { get; set; }
    }
}
