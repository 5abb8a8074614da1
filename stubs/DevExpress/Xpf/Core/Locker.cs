// Stand-in for the DevExpress type DevExpress.Xpf.Core.Locker (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core {
    /// <summary>A counting lock: actions run while it is held see IsLocked true.</summary>
    public class Locker {
        int lockCount;
        public bool IsLocked { get { return lockCount > 0; } }
        public Locker Lock() { lockCount++; return this; }
        public void Unlock() { if(lockCount > 0) lockCount--; }
        public void Reset() { lockCount = 0; }
        public void DoLockedAction(Action action) {
            Lock();
            try { action(); } finally { Unlock(); }
        }
        public void DoIfNotLocked(Action action) {
            if(!IsLocked) action();
        }
        public void DoLockedActionIfNotLocked(Action action) {
            if(!IsLocked) DoLockedAction(action);
        }
        public static implicit operator bool(Locker locker) { return locker.IsLocked; }
    }
}
