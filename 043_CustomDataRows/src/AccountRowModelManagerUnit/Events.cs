using Borland.Vcl;

namespace AccountRowModelManagerUnit
{
    // The handler types TAccountRowModelManagerComponent hands to TAccountRowModelManager. Nothing in the tree raises them,
    // so their parameters are read from their names only.

    /// <summary>Asks the host for the object that sums a visual row manager's rows.</summary>
    public delegate void TOnGetSummationObj(object Sender, CustomVisualRows.TCustomVisualRowManager RowManager, out CustomVisualRows.TAbstractCalculateSum SummationObj);

    /// <summary>Tells the host a data row manager was made.</summary>
    public delegate void TOnRowManagerCreated(object Sender, CustomDataRows.TCustomDataRowManager RowManager);

    /// <summary>Tells the host a visual row manager was made.</summary>
    public delegate void TOnVisualRowManagerCreated(object Sender, CustomVisualRows.TCustomVisualRowManager VisualRowManager);

    /// <summary>Asks the host for the folders that hold row manager templates.</summary>
    public delegate void TGetTemplatePathsEvent(object Sender, TStrings Paths);

    /// <summary>Asks the host for the accounts of the cash flow analysis.</summary>
    public delegate void TGetCashFlowAccountListEvent(object Sender, TStrings AccountList);
}
