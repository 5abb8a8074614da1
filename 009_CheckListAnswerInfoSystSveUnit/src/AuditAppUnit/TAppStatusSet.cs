using System;
using Borland.Delphi;
using Borland.Vcl;
using AuditAppUnit;
namespace AuditAppUnit {
    /// <summary>
    /// Each member is a distinct bit, so statuses combine; the ushort base leaves room for four
    /// more.
    /// </summary>
    [Serializable]
	[Flags]
	[TSetElementType(typeof(TAppStatus))]
	[TUnitName("AuditAppUnit")]
	public enum TAppStatusSet : ushort {
        asLoadingStorageUnit = 0x1,
        asFileShare = 0x2,
        asKlientFileTransfer = 0x4,
        asDocumentListDialog = 0x8,
        asVersion2006To2008Conv = 0x10,
        asSieImport = 0x20,
        asAppUpStarting = 0x40,
        asDeleteAll = 0x80,
        asDestroying = 0x100,
        asNewDocument = 0x200,
        asError = 0x400,
        asNewDocumentFromCWConversion = 0x800
    }
}
