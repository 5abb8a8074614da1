using Borland.Delphi;

namespace DgdHistoryUnit
{
    /// <summary>
    /// The change history of a document generator template, kept in groups (one group per merge or edit session).
    /// A merge result refers to the group it belongs to (TMergeFileResult.HistoryGroup); nothing else of the history
    /// is called in the tree.
    /// </summary>
    [TUnitName("DgdHistoryUnit")]
    public class TDgdHistory
    {
        [TUnitName("DgdHistoryUnit")]
        public class TGroup
        {
        }
    }
}
