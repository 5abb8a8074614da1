// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Dialogs.v18.2: type DevExpress.Xpf.Dialogs.Helpers.DialogLocker.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Dialogs.Helpers {
    class DialogLocker {
        int lockCount;
        public bool IsLocked { get { return lockCount > 0; } }
        public void DoLockedAction(Action action) {
            lockCount++;
            try {
                action();
            } finally {
                lockCount--;
            }
        }
        public void DoIfNotLocked(Action action) {
            if (!IsLocked)
                action();
        }
        public void DoLockedActionIfNotLocked(Action action) {
            if (!IsLocked)
                DoLockedAction(action);
        }
    }
}
