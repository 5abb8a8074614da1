// Stand-in for the DevExpress type DevExpress.Xpf.Editors.SpinEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    /// <summary>A numeric editor.</summary>
    public class SpinEdit : ButtonEdit {
        /// <summary>Step of the spin buttons.</summary>
        public decimal Increment { get; set; } = 1;
        /// <summary>The edit value as a number (0 when empty).</summary>
        public decimal Value { get { return EditValue == null || EditValue is string s && s.Length == 0 ? 0m : Convert.ToDecimal(EditValue); } set { EditValue = value; } }
        public decimal? MinValue { get; set; }
    }
}
