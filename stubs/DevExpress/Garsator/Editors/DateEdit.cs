// Stand-in for the DevExpress type DevExpress.Garsator.Editors.DateEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Editors {
    /// <summary>A date editor.</summary>
    public class DateEdit : ButtonEdit {
    }
}
