// Stand-in for the DevExpress type DevExpress.Xpf.Bars.IControllerAction (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Bars {
    /// <summary>An action that a controller executes.</summary>
    public interface IControllerAction {
        void Execute(DependencyObject context);
    }
}
