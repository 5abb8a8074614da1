using Borland.Delphi;
using EventObserverUnit;

namespace FileStorageUnit
{
    /// <summary>
    /// Adds no members; all observer behaviour comes from TEventObserver unchanged.
    /// </summary>
    [TUnitName("FileStorageUnit")]
    public partial class TFileStorageEventManager : TEventObserver
    {
    }
}
