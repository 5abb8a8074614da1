// Stand-in for the DevExpress type DevExpress.Xpf.Editors.PasswordBoxEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    /// <summary>A password editor; the edit value is the password.</summary>
    public class PasswordBoxEdit : TextEdit {
    }
}
