// Stand-in for the DevExpress type DevExpress.Xpf.Editors.IAction (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    /// <summary>An action queued for a later run.</summary>
    public interface IAction {
        void Execute();
    }
}
