// Stand-in for the DevExpress type DevExpress.Xpf.Editors.DateEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    /// <summary>A date editor.</summary>
    public class DateEdit : ButtonEdit {
    }
}
