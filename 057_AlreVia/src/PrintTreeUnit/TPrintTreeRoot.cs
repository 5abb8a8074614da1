using Borland.Delphi;

namespace PrintTreeUnit
{
    /// <summary>The root of the print dialog's tree.</summary>
    [TUnitName("PrintTreeUnit")]
    public partial class TPrintTreeRoot : TPrintNode
    {
        public TPrintTreeRoot(string aCaption) : base(aCaption, true, 0)
        {
        }
    }
}
