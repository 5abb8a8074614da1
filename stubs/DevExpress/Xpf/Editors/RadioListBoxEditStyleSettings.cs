// Stand-in for the DevExpress type DevExpress.Xpf.Editors.RadioListBoxEditStyleSettings (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    /// <summary>A list editor shown as radio buttons.</summary>
    public class RadioListBoxEditStyleSettings : BaseListBoxEditStyleSettings {
    }
}
