using System;

namespace AlriVik.Frame.ViewModel
{
    /// <summary>
    /// 工具条标准操作，类上的ToolBarAttribute以掩码选取默认按钮，属性上的取其一
    /// </summary>
    [Flags]
    public enum Operations
    {
        None = 0,
        Create = 1,
        Remove = 1 << 1,
        RemoveAll = 1 << 2,
        Import = 1 << 3,
        Export = 1 << 4,
        Print = 1 << 5,
        Refresh = 1 << 6,
        Copy = 1 << 7,
        Past = 1 << 8,
        Help = 1 << 9,
        SearchGrid = 1 << 10,
        Undo = 1 << 11,
        Redo = 1 << 12,
        Search = 1 << 13,
        TimeSpan = 1 << 14,
        上移下移 = 1 << 15,
        Edit = 1 << 16,
        Read = 1 << 17,
        Add = 1 << 18,
        Group = 1 << 19,
        All = 1 << 20,
        Clear = 1 << 21,
        UIListComboEdit = 1 << 22
    }
}
