namespace RePrintTreeClassUnit
{
    /// <summary>A node of the audit program's print tree: it tells in which printing statuses it prints anything.</summary>
    [Borland.Delphi.TUnitName("RePrintTreeClassUnit")]
    public class TRePrintNode : PrintTreeUnit.TPrintNode
    {
        public TRePrintNode(string aCaption, bool aIsHeadline, int aNumberOfPrintOuts = 0) : base(aCaption, aIsHeadline, aNumberOfPrintOuts)
        {
        }

        /// <summary>Whether the node prints anything when the tree is printed in Status (a plain node: only on its own).</summary>
        public virtual bool HasPrintoutsInStatus(TPrintTreePrintingStatus Status)
        {
            return Status == TPrintTreePrintingStatus.NormalPrintout;
        }
    }
}
