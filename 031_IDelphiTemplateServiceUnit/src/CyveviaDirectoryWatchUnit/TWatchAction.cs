using Borland.Delphi;

namespace CyveviaDirectoryWatchUnit
{
    /// <summary>What happened to a file in a watched folder.</summary>
    [TUnitName("CyveviaDirectoryWatchUnit")]
    public enum TWatchAction : byte
    {
        waAdded = 0,
        waRemoved = 1,
        waModified = 2,
        waRenamedOld = 3,
        waRenamedNew = 4
    }
}
