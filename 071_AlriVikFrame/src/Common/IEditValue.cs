/*
 * A value edited in a dialog, with the command buttons shown on the dialog's left and right sides
 * and whether tab headers show.
 */
using System.Collections.Generic;

namespace AlriVik.Frame.Common
{
    /// <summary>
    /// 编辑值，带对话框左右两侧的按钮命令
    /// </summary>
    public interface IEditValue
    {
        string Name { get; set; }
        bool ShowTabHeaders { get; }
        IEnumerable<EditForm.IDialogCommand> LeftCmds { get; set; }
        IEnumerable<EditForm.IDialogCommand> RightCmds { get; set; }
    }
}
