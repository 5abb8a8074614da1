// Stand-in for the DevExpress type DevExpress.Garsator.Editors.SpinEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Editors {
    /// <summary>A numeric editor.</summary>
    public class SpinEdit : ButtonEdit {
        public decimal? MinValue { get; set; }
    }
}
