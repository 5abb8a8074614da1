/*
 * Provides two small helpers for storage operations: a one-way cancellation flag that callers set
 * and poll, and a holder for an optional cloud assignment id plus a write manager assigned after
 * construction. The holder disposes its write manager. The manager must therefore be set through
 * WriteManager before ZipFile or any read of that property, and neither may come after Dispose.
 */
using Borland.Vcl;

namespace StorageTypes
{
    [Borland.Delphi.TUnitName("StorageTypes")]
    public class TCancelState
    {
        internal bool FIsCanceled;
        
        public void Cancel()
        {
            // Nothing clears the flag, so once canceled an instance stays canceled.
            this.FIsCanceled = true;
        }
        
        public bool IsCanceled()
        {
            bool Result = this.FIsCanceled;
            return Result;
        }
    }
    
    [Borland.Delphi.TUnitName("StorageTypes")]
    public class TWriteManagerHelper : System.IDisposable
    {
        internal StorageTypes.IWriteManager FWriteManager;
        internal int? FCloudAssignmentId;
        protected internal bool Disposed_;
        
        internal StorageTypes.IWriteManager GetWriteManager()
        {
            if (this.FWriteManager == null)
            {
                throw new System.Exception("TWriteManagerHelper.GetWriteManager: FWriteManager not set!");
            }
            StorageTypes.IWriteManager Result = this.FWriteManager;
            return Result;
        }
        
        public TWriteManagerHelper(int? aCloudAssignmentId)
        {
            this.FCloudAssignmentId = aCloudAssignmentId;
        }
        
        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                if (this.FWriteManager != null)
                {
                    this.FWriteManager.Dispose();
                    // Clearing the reference makes later reads of WriteManager throw instead of
                    // returning a disposed object.
                    this.FWriteManager = null;
                }
                this.Disposed_ = true;
            }
        }
        
        public void ZipFile()
        {
            // Goes through the property, so an unset manager raises the GetWriteManager exception
            // rather than a null dereference.
            this.WriteManager.DoneWrite();
        }
        
        [System.ComponentModel.Browsable(false)]
        public StorageTypes.IWriteManager WriteManager
        {
            get
            {
                StorageTypes.IWriteManager result = this.GetWriteManager();
                return result;
            }
            set
            {
                this.FWriteManager = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public int? CloudAssignmentId
        {
            get
            {
                int? result = this.FCloudAssignmentId;
                return result;
            }
        }
    }
}
