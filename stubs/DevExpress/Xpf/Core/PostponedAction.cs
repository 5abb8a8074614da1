// Stand-in for the DevExpress type DevExpress.Xpf.Core.PostponedAction (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core {
    /// <summary>Runs an action at once, or keeps the last one until Perform while the postpone condition holds.</summary>
    public class PostponedAction {
        readonly Func<bool> postpone;
        Action pending;
        public PostponedAction(Func<bool> postpone) { this.postpone = postpone; }
        public bool IsPostponed { get { return pending != null; } }
        public void PerformPostpone(Action action) {
            if(postpone()) pending = action; else action();
        }
        public void PerformForce(Action action) { pending = null; action(); }
        public void Perform() {
            var action = pending;
            pending = null;
            action?.Invoke();
        }
    }
}
