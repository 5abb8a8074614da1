/*
 * Runs procedure calls on one dedicated background thread and hands results back to the calling
 * thread. ExecuteMethod, ExecuteDelegate and ExecuteType each wrap their call in a TProcBaseItem
 * subclass. When the feature is disabled, or the caller already is the worker thread, the item
 * runs inline. Otherwise the caller takes the critical section, queues the item, signals FEvent
 * and blocks on the item's FinishedEvent. The Execute loop pops the item, stores its result or
 * exception and sets FinishedEvent, and the caller then returns the result or rethrows the
 * exception. Destroy stops the loop before it frees the shared objects.
 */
namespace AccountsManagerWorkerThreadUnit {
    using AccountsDbUnit;
    using AccountsManagerInterfaceUnit;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using DelphiUnityUnit;
    using ILogDataFacadeDelphiUnit;
    using System;
    using System.Reflection;
    using System.Threading;

    #region TAccountsManagerWorkerThread
    [Borland.Delphi.TUnitNameAttribute("AccountsManagerWorkerThreadUnit")]
    public class TAccountsManagerWorkerThread : Borland.Vcl.TThread {

        /// <summary>
        /// The database handed to every TProcDelegateItem; it is captured when the item is built,
        /// so a later SetDB does not affect items already queued.
        /// </summary>
        internal AccountsDbUnit.TAccountsDatabase FDB;

        /// <summary>
        /// Held by a foreign caller from the moment it queues its item until it has its result, so
        /// only one cross-thread call is in flight at a time.
        /// </summary>
        internal Borland.Vcl.TCriticalSection FCriticalSection;

        /// <summary>
        /// Queue of pending items, shared by callers, which add at the end, and the worker, which
        /// removes from index 0.
        /// </summary>
        internal Borland.Vcl.TObjectList FList;

        /// <summary>
        /// Auto-reset wake-up signal for the worker; several Set calls before one wait collapse
        /// into one wake, which is enough because the worker drains the whole queue each time.
        /// </summary>
        internal System.Threading.AutoResetEvent FEvent;

        /// <summary>
        /// Set to true when Execute leaves, whether by normal exit, by return on termination or by
        /// an exception.
        /// </summary>
        internal bool FExecuteFinished;

        /// <summary>
        /// Managed id of the worker thread, recorded at the start of Execute; callers compare
        /// against it to decide between running inline and queueing.
        /// </summary>
        internal int FExecutingThread;

        /// <summary>
        /// Read once in the constructor; when false, every Execute* call runs on the calling thread
        /// and the critical section is never touched.
        /// </summary>
        internal bool FFeatureEnabled;

        protected internal override void Initialize() {
            base.Initialize();
            // A background thread does not keep the process alive if this object is never
            // destroyed.
            base.Handle.IsBackground = true;
        }

        protected internal override void Execute() {
            try {
                FExecutingThread = System.Threading.Thread.CurrentThread.ManagedThreadId;
                while (!base.Terminated) {
                    // Blocks until a caller queues work or Destroy sets the event; the Terminated
                    // check after waking lets Destroy end the loop without running what is still
                    // queued.
                    FEvent.WaitOne();
                    if (base.Terminated) {
                        return;
                    }
                    // The item is removed before it runs, so a call that throws is not retried on
                    // the next pass.
                    for (;(FList != null) && (FList.Count > 0);) {
                        TProcBaseItem ProcItem = ((TProcBaseItem)(FList[0]));
                        FList.Delete(0);
                        try {
                            try {
                                ProcItem.ProcResult = ProcItem.Execute();
                            }
                            catch (TargetInvocationException e) {
                                if (e.InnerException != null) {
                                    ProcItem.ProcException = e.InnerException;
                                }
                                else {
                                    ProcItem.ProcException = e;
                                }
                                // Logging failures are swallowed so they cannot skip FinishedEvent
                                // or end the worker loop.
                                try {
                                    ILogDataFacadeDelphiUnit.TLogDataFacadeDelphiHelper.SaveLogMessage(ILogDataFacadeDelphiUnit.TLogLevelEnumDelphi.llErr, "TAccountsManagerWorkerThread.Execute TargetInvocationException exception " +
                                            "", e);
                                }
                                catch (Exception) {
                                }
                            }
                            catch (Exception e) {
                                ProcItem.ProcException = e;
                                try {
                                    ILogDataFacadeDelphiUnit.TLogDataFacadeDelphiHelper.SaveLogMessage(ILogDataFacadeDelphiUnit.TLogLevelEnumDelphi.llErr, "TAccountsManagerWorkerThread.Execute other exception " +
                                            " ", e);
                                }
                                catch (Exception) {
                                }
                            }
                        }
                        finally {
                            // Always released, so the waiting caller never hangs, whatever the
                            // call did.
                            ProcItem.FinishedEvent.Set();
                        }
                    }
                }
            }
            finally {
                FExecuteFinished = true;
            }
        }

        /// <summary>
        /// base(true) creates the thread suspended; the list, event and critical section are built
        /// before it resumes, so Execute never sees them unset.
        /// </summary>
        public TAccountsManagerWorkerThread() : 
                base(true) {
            FCriticalSection = new Borland.Vcl.TCriticalSection();
            FList = new Borland.Vcl.TObjectList(false);
            FEvent = new System.Threading.AutoResetEvent(false);
            AccountsManagerWorkerThreadUnit.IAccountsManagerWorkerThreadFeature Features = ((AccountsManagerWorkerThreadUnit.IAccountsManagerWorkerThreadFeature)(DelphiUnityUnit.TDelphiUnity.GetInstance().Resolve(typeof(AccountsManagerWorkerThreadUnit.IAccountsManagerWorkerThreadFeature))));
            FFeatureEnabled = Features.FeatureEnabled();
            base.Suspended = false;
        }

        /// <summary>
        /// Guarded by Disposed_ so it runs once: Terminate, then Set wakes the worker out of
        /// WaitOne to see Terminated, then up to 5000 ms is allowed for it to exit before the list,
        /// critical section and event are freed.
        /// </summary>
        public override void Destroy() {
            uint dwMilliseconds = 0;
            if ((Disposed_ == false)) {
                base.Terminate();
                FEvent.Set();
                base.WaitFor(5000, ref dwMilliseconds);
                object LocalObject = FList;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref LocalObject);
                FList = ((Borland.Vcl.TObjectList)(LocalObject));
                FCriticalSection.Free();
                TObjectHelper.Free(FEvent);
                base.Destroy();

                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Must be called before ExecuteDelegate, since each delegate item copies FDB when it is
        /// created.
        /// </summary>
        public void SetDB(AccountsDbUnit.TAccountsDatabase aDB) {
            FDB = aDB;
        }

        /// <summary>
        /// Skips locking on the worker thread and when the feature is off; LeaveCriticalSection
        /// uses the same test, so the pair stays balanced.
        /// </summary>
        public void EnterCritalSection() {
            if ((FFeatureEnabled 
                        && (FExecutingThread != System.Threading.Thread.CurrentThread.ManagedThreadId))) {
                FCriticalSection.Enter();
            }
        }
        
        public void LeaveCriticalSection() {
            if ((FFeatureEnabled 
                        && (FExecutingThread != System.Threading.Thread.CurrentThread.ManagedThreadId))) {
                FCriticalSection.Leave();
            }
        }
        
        /// <summary>
        /// Runs a method pointer with the given arguments, on the worker thread when called from
        /// another thread.
        /// </summary>
        public object ExecuteMethod([System.Runtime.InteropServices.In()] Borland.Delphi.TMethod aProc, [System.Runtime.InteropServices.In()] params object[] aParams) {
            object result;
            TProcMethodItem aProcItem;
            result = null;
            aProcItem = new TProcMethodItem(aProc, aParams);
            if (((FFeatureEnabled == false) 
                        || (FExecutingThread == System.Threading.Thread.CurrentThread.ManagedThreadId))) {
                try {
                    result = aProcItem.Execute();
                }
                catch (TargetInvocationException E) {
                    // Rethrows the callee's own exception on the inline path, matching what the
                    // worker path reports through ProcException.
                    if (E.InnerException != null) {
                        throw E.InnerException;
                    }
                    throw;
                }
            }
            else {
                EnterCritalSection();
                try {
                    FList.Add(aProcItem);
                    FEvent.Set();
                    // Blocks until the worker has run this item; ProcException and ProcResult are
                    // filled before FinishedEvent is set.
                    aProcItem.FinishedEvent.WaitOne();
                    if ((aProcItem.ProcException != null)) {
                        throw aProcItem.ProcException;
                    }
                    result = aProcItem.ProcResult;
                }
                finally {
                    LeaveCriticalSection();
                }
            }
            return result;
        }
        
        /// <summary>
        /// Same dispatch as ExecuteMethod, for a TCallDB delegate that is called with FDB and
        /// aData.
        /// </summary>
        public object ExecuteDelegate([System.Runtime.InteropServices.In()] AccountsDbUnit.TCallDB aProc, object aData) {
            object result;
            TProcDelegateItem aProcItem;
            result = null;
            aProcItem = new TProcDelegateItem(FDB, aProc, aData);
            if (((FFeatureEnabled == false) 
                        || (FExecutingThread == System.Threading.Thread.CurrentThread.ManagedThreadId))) {
                try {
                    result = aProcItem.Execute();
                }
                catch (TargetInvocationException E) {
                    if (E.InnerException != null) {
                        throw E.InnerException;
                    }
                    throw;
                }
            }
            else {
                EnterCritalSection();
                try {
                    FList.Add(aProcItem);
                    FEvent.Set();
                    aProcItem.FinishedEvent.WaitOne();
                    if ((aProcItem.ProcException != null)) {
                        throw aProcItem.ProcException;
                    }
                    result = aProcItem.ProcResult;
                }
                finally {
                    LeaveCriticalSection();
                }
            }
            return result;
        }

        /// <summary>
        /// Same dispatch as ExecuteMethod, for a method found by name on aType and invoked with no
        /// target instance.
        /// </summary>
        public object ExecuteType([System.Runtime.InteropServices.In()] System.Type aType, string aMethodName, [System.Runtime.InteropServices.In()] params object[] aParams) {
            object result;
            AccountsManagerWorkerThreadUnit.TProcTypeItem aProcItem;
            result = null;
            aProcItem = new AccountsManagerWorkerThreadUnit.TProcTypeItem(aType, aMethodName, aParams);
            if (((FFeatureEnabled == false) 
                        || (FExecutingThread == System.Threading.Thread.CurrentThread.ManagedThreadId))) {
                try {
                    result = aProcItem.Execute();
                }
                catch (TargetInvocationException E) {
                    if (E.InnerException != null) {
                        throw E.InnerException;
                    }
                    throw;
                }
            }
            else {
                EnterCritalSection();
                try {
                    FList.Add(aProcItem);
                    FEvent.Set();
                    aProcItem.FinishedEvent.WaitOne();
                    if ((aProcItem.ProcException != null)) {
                        throw aProcItem.ProcException;
                    }
                    result = aProcItem.ProcResult;
                }
                finally {
                    LeaveCriticalSection();
                }
            }
            return result;
        }
    }
    #endregion


    #region TProcBaseItem
   /// <summary>
   /// One queued call. The worker writes ProcResult or ProcException and then sets FinishedEvent,
   /// and the caller reads them only after that event, so the result is complete when read.
   /// </summary>
   internal abstract class TProcBaseItem : System.IDisposable {
        public object ProcResult;

        public System.Exception ProcException;

        public System.Threading.AutoResetEvent FinishedEvent;

        protected internal bool Disposed_;

        public abstract object Execute();

        public TProcBaseItem() {
            FinishedEvent = new System.Threading.AutoResetEvent(false);
        }
        
        /// <summary>
        /// Frees FinishedEvent once; later calls do nothing.
        /// </summary>
        public virtual void Dispose() {
            if ((Disposed_ == false)) {
                TObjectHelper.Free(FinishedEvent);
                Disposed_ = true;
            }
        }
    }
    #endregion

    #region TProcMethodItem
   internal class TProcMethodItem : TProcBaseItem {
        public Borland.Delphi.TMethod Proc;

        public object[] Params;

        /// <summary>
        /// Copies the arguments into a new array, so later changes to the caller's array do not
        /// reach the call; a null or empty aParams leaves Params null. For 3 arguments stop goes
        /// from 2 to 3, and indexes 0, 1 and 2 are copied.
        /// </summary>
        public TProcMethodItem([System.Runtime.InteropServices.In()] Borland.Delphi.TMethod aProc, [System.Runtime.InteropServices.In()] params object[] aParams) {
            this.Proc = aProc;
            if (aParams != null) {
                if (((aParams != null 
                            ? aParams.Length 
                            : 0) 
                            > 0)) {
                    this.Params = new object[((aParams != null 
                                ? aParams.Length 
                                : 0))];
                    int i = 0;
                    int stop = ((aParams != null 
                                ? aParams.Length 
                                : 0) 
                                - 1);
                    if ((stop >= i)) {
                        stop++;
                        do {
                            this.Params[i] = aParams[i];
                            ++i;
                        }
                        while (i != stop);
                    }
                }
            }
        }

        public override object Execute() {
            object result = this.Proc.Invoke(this.Params);
            return result;
        }
    }
    #endregion
    
    #region TProcDelegateItem
   /// <summary>
   /// Queued call to a TCallDB delegate with a database and a data object.
   /// </summary>
   internal class TProcDelegateItem : TProcBaseItem {

        public AccountsDbUnit.TAccountsDatabase DB;

        public AccountsDbUnit.TCallDB Proc;

        public object Data;

        public TProcDelegateItem(AccountsDbUnit.TAccountsDatabase aDB, [System.Runtime.InteropServices.In()] AccountsDbUnit.TCallDB aProc, object aData) {
            this.DB = aDB;
            this.Proc = aProc;
            this.Data = aData;
        }

        public override object Execute() {
            // Calls the delegate with the database captured at construction, not the worker's
            // current FDB.
            object result = this.Proc(this.DB, this.Data);
            return result;
        }
    }
    #endregion


    #region TProcTypeItem
   /// <summary>
   /// Queued call to a method looked up by name on a type.
   /// </summary>
   internal class TProcTypeItem : TProcBaseItem {

        public System.Type Type_;

        public string MethodName;

        public object[] Params;

        /// <summary>
        /// Copies arguments the same way as TProcMethodItem; a null or empty aParams leaves Params
        /// null.
        /// </summary>
        public TProcTypeItem(System.Type aType, string aMethodName, [System.Runtime.InteropServices.In()] params object[] aParams) {
            this.Type_ = aType;
            this.MethodName = aMethodName;
            if (aParams != null) {
                if (((aParams != null 
                            ? aParams.Length 
                            : 0) 
                            > 0)) {
                    this.Params = new object[((aParams != null 
                                ? aParams.Length 
                                : 0))];
                    int i = 0;
                    int stop = ((aParams != null 
                                ? aParams.Length 
                                : 0) 
                                - 1);
                    if ((stop >= i)) {
                        stop++;
                        do {
                            this.Params[i] = aParams[i];
                            ++i;
                        }
                        while (i != stop);
                    }
                }
            }
        }

        public override object Execute() {
            // GetMethod finds only a public method, and Invoke with a null target needs it to be
            // static; a missing name gives a null MethodInfo, whose exception reaches the caller
            // like any other.
            object result = this.Type_.GetMethod(this.MethodName).Invoke(null, this.Params);
            return result;
        }
    }
    #endregion
}
