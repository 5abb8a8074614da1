// Stand-in for the DevExpress type DevExpress.Garsator.Bars.IBarItem (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Bars {
    /// <summary>An item of a bar or menu.</summary>
    public interface IBarItem {
    }
}
