using Borland.Delphi;

namespace AuditAppUnit
{
    /// <summary>
    /// One state of the application; TAppStatusSet is the set of them (one bit each, in this order).
    /// </summary>
    [TUnitName("AuditAppUnit")]
    public enum TAppStatus
    {
        asLoadingStorageUnit,
        asFileShare,
        asKlientFileTransfer,
        asDocumentListDialog,
        asVersion2006To2008Conv,
        asSieImport,
        asAppUpStarting,
        asDeleteAll,
        asDestroying,
        asNewDocument,
        asError,
        asNewDocumentFromCWConversion
    }
}
