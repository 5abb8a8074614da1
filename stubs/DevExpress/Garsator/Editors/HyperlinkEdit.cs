// Stand-in for the DevExpress type DevExpress.Garsator.Editors.HyperlinkEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Editors {
    /// <summary>A link editor: the edit value is the address it opens.</summary>
    public class HyperlinkEdit : BaseEdit {
        public string DisplayText { get; set; }
        public bool AllowAutoNavigate { get; set; }
    }
}
