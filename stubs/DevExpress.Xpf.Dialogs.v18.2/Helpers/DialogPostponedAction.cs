// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Dialogs.v18.2: type DevExpress.Xpf.Dialogs.Helpers.DialogPostponedAction<T>.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Dialogs.Helpers {
    class DialogPostponedAction<T> {
        readonly Action<T> action;
        bool isPostponed;
        T parameter;
        public DialogPostponedAction(Action<T> action) {
            this.action = action;
        }
        public void Postpone(T parameter) {
            this.parameter = parameter;
            isPostponed = true;
        }
        public void DoIfPostponed() {
            if (!isPostponed)
                return;
            isPostponed = false;
            action(parameter);
        }
    }
}
