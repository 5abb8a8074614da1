using Borland.Delphi;
using Borland.Vcl;

namespace BVCommunicationUnit
{
    /// <summary>
    /// Stored as a byte, so cuTest is 0 and cuProduction is 1. Reordering the members changes any
    /// stored value.
    /// </summary>
    [Borland.Delphi.TUnitName("BVCommunicationUnit")]
    public enum TBvConnectionUrl : byte
    {
        cuTest,
        cuProduction,
        // the names 062's XBRL filing dialog uses
        Test = cuTest
    }
}
