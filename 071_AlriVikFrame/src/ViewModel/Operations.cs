using System;

namespace AlriVik.Frame.ViewModel
{
    /// <summary>
    /// 工具条标准操作，类上的ToolBarAttribute以掩码选取默认按钮，属性上的取其一
    /// <para>The standard buttons (Create ... Undo) are single bits, laid out so that a numeric mask of the modules reads
    /// as its toolbar's buttons ((Operations)30435, the day-work bar's, is add, delete, print, refresh, copy, paste,
    /// grid search, redo, search and undo). A name that stands for a set of buttons holds them: the buttons that the
    /// toolbars marked with it look up and give commands to. The other names are marks of a bar's own items.</para>
    /// </summary>
    [Flags]
    public enum Operations : long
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
        Help = 1 << 8,
        Past = 1 << 9,
        SearchGrid = 1 << 10,
        TimeSpan = 1 << 11,
        Redo = 1 << 12,
        Search = 1 << 13,
        Undo = 1 << 14,
        上移下移 = 1 << 15,
        Edit = Create | Remove | Refresh,
        Read = 1 << 17,
        Add = 1 << 18,
        Group = Create | Remove,
        All = Create | Remove | Import | Export | Print | Refresh | Copy | Past | Help | SearchGrid | Undo | Redo | Search,
        Clear = All | RemoveAll,
        UIListComboEdit = 1 << 22,
        SingleSelect = 1L << 23,
        MultiSelect = 1L << 24,
        Node = 1L << 25,
        Save = 1L << 26,
        Editable = 1L << 27,
        Delete1 = 1L << 28,
        Create1 = 1L << 29,
        View = SearchGrid | Refresh,
        Buffer = 1L << 31,
        Update = 1L << 32,
        TreeModify = Create | Remove | Copy | Past,
        Tree = Create | Remove | Copy | Past | SearchGrid | Refresh | History,
        TabUI = Create | Remove | Copy | Past | Help | History,
        IsFilter = 1L << 36,
        Find = 1L << 37,
        Design = 1L << 38,
        UnitPlus = Create | Remove | Refresh | Export | Copy | Past | History,
        Send = 1L << 40,
        Organize = Create | Remove | Copy | Past | History,
        Operation = 1L << 42,
        MMSAS = Create | Remove | Copy | Past | History,
        InvImport = 1L << 44,
        History = Undo | Redo,
        FindReference = 1L << 46,
        ExportExcel = 1L << 47,
        Expand = 1L << 48,
        Diliver = Import | Export,
        DfsMachine = Create | Remove | Copy | Past | History,
        Deploy = 1L << 51,
        Cut = 1L << 52,
        CreatePast = Create | Past,
        CreateFatherChildAll = 1L << 54,
        Collect = 1L << 55,
        计算器 = 1L << 56,
        打开 = 1L << 57,
        样式 = 1L << 58,
        带选中行 = 1L << 59,
        初始化操作 = 1L << 60,
        数据库 = 1L << 61,
        EditSaveDelAllHistory = Edit | Save | Remove | All | History
    }
}
