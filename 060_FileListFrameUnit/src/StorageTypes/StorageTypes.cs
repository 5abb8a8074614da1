/*
 * Declares shared storage contracts. One is a load-monitor interface whose Start takes a storage
 * unit object and a name and returns an IDisposable. Another is a cloud-write interface with sent
 * and aborted notifications keyed by assignment id and transaction id. The last is a process-type
 * enumeration.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;

namespace StorageTypes
{
    [Borland.Delphi.TUnitNameAttribute("StorageTypes")]
    [System.Runtime.InteropServices.Guid("676BFB8C-8FD4-4984-8DBD-ECD64A4FE642")]
    public interface IDelphiLoadMonitor
    {
        System.IDisposable Start(object aStorageUnit, string aName);
    }


    [Borland.Delphi.TUnitNameAttribute("StorageTypes")]
    [System.Runtime.InteropServices.Guid("A874C4F2-0672-4BB4-89BE-A5EA4574EEB4")]
    public interface ICloudWriteEntry
    {
        void SendToCloud(int aCloudAssignmentId, System.Guid aTransactionId);
        void SendToCloudAborted(int aCloudAssignmentId, System.Guid aTransactionId);
    }

    [Borland.Delphi.TUnitNameAttribute("StorageTypes")]
    public enum TProcessType : byte {
        /// <summary>
        /// The zero value, so a default or unassigned TProcessType reads as ptNotSet.
        /// </summary>
        ptNotSet = 0,
        ptCoB = 1,
        ptTax = 2,
        ptPrelTax = 3
    }
}
