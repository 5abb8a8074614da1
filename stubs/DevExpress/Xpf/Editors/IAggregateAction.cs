// Stand-in for the DevExpress type DevExpress.Xpf.Editors.IAggregateAction (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    /// <summary>A queued action that can stand for a later one of the same kind.</summary>
    public interface IAggregateAction : IAction {
        bool CanAggregate(IAction action);
    }
}
