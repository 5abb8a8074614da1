// Stand-in for the DevExpress type DevExpress.Xpf.Core.Native.ImmediateActionsManager (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core.Native {
    using System.Linq;
    using DevExpress.Xpf.Editors;
    /// <summary>A queue of actions run together by ExecuteActions; an aggregate action stands for later actions it accepts.</summary>
    public class ImmediateActionsManager {
        readonly object owner;
        readonly List<IAction> actions = new List<IAction>();
        public ImmediateActionsManager(object owner = null) { this.owner = owner; }
        public int Count { get { return actions.Count; } }
        public void EnqueueAction(IAction action) {
            if(actions.OfType<IAggregateAction>().Any(x => x.CanAggregate(action))) return;
            actions.Add(action);
        }
        public void EnqueueAction(Action action) { EnqueueAction(new DelegateAction(action)); }
        public IAction FindActionOfType(Type actionType) { return actions.FirstOrDefault(x => x.GetType() == actionType); }
        public void ExecuteActions() {
            while(actions.Count > 0) {
                var action = actions[0];
                actions.RemoveAt(0);
                action.Execute();
            }
        }
        class DelegateAction : IAction {
            readonly Action action;
            public DelegateAction(Action action) { this.action = action; }
            public void Execute() { action(); }
        }
    }
}
