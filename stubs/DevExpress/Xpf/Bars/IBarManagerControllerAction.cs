// Stand-in for the DevExpress type DevExpress.Xpf.Bars.IBarManagerControllerAction (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Bars {
    /// <summary>An action a bar manager controller runs on bar items.</summary>
    public interface IBarManagerControllerAction : IControllerAction {
    }
}
