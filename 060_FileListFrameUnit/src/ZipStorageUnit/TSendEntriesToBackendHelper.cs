/*
 * Sends a list of cloud write entries to the backend under one assignment id and transaction id,
 * and tries every entry even when earlier ones fail. Send gathers each failure and then raises
 * them together as one EStorageException. TransactionAborted notifies each entry of the abort in
 * the same way but never rethrows.
 */
using Borland.Vcl;
using Sysutils = Borland.Vcl.Units.SysUtils;
using Borland.Delphi;

namespace ZipStorageUnit
{
    internal class TSendEntriesToBackendHelper
    {
        internal int FCloudAssignmentId;
        /// <summary>
        /// Send never clears this list, so a second Send on the same instance also reports the
        /// failures from the first.
        /// </summary>
        internal Borland.Vcl.TObjectList FExceptions;
        
        internal StorageTypes.EStorageException CreateException()
        {
            StorageTypes.EStorageException Result = new StorageTypes.EStorageException("Error sending to cloud.", this.FExceptions);
            return Result;
        }
        
        public TSendEntriesToBackendHelper(int aCloudAssignmentId)
        {
            this.FCloudAssignmentId = aCloudAssignmentId;
            this.FExceptions = new Borland.Vcl.TObjectList();
        }
        
        public void Send(Borland.Vcl.IInterfaceList aList, System.Guid aTransactionId)
        {
            int Count = aList.GetCount();
            for (int i = 0; i < Count; i++)
            {
                StorageTypes.ICloudWriteEntry CloudWriteEntry = (StorageTypes.ICloudWriteEntry)aList.Get(i);
                try
                {
                    CloudWriteEntry.SendToCloud(this.FCloudAssignmentId, aTransactionId);
                }
                catch (System.Exception E)
                {
                    this.FExceptions.Add(E);
                }
            }
            
            if (this.FExceptions.Count > 0)
            {
                throw this.CreateException();
            }
        }
        
        public void TransactionAborted(Borland.Vcl.IInterfaceList aList, System.Guid aTransactionId)
        {
            int Count = aList.GetCount();
            for (int i = 0; i < Count; i++)
            {
                StorageTypes.ICloudWriteEntry CloudWriteEntry = (StorageTypes.ICloudWriteEntry)aList.Get(i);
                try
                {
                    CloudWriteEntry.SendToCloudAborted(this.FCloudAssignmentId, aTransactionId);
                }
                catch (System.Exception E)
                {
                    this.FExceptions.Add(E);
                }
            }
            
            // Failures caught during the abort are discarded with the list. Because FExceptions is
            // not recreated, this call ends the helper's use.
            this.FExceptions.Free();
        }
    }
}
