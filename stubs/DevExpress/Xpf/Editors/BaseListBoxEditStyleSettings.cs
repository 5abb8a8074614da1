// Stand-in for the DevExpress type DevExpress.Xpf.Editors.BaseListBoxEditStyleSettings (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    /// <summary>How a list editor shows its items.</summary>
    public class BaseListBoxEditStyleSettings {
    }
}
