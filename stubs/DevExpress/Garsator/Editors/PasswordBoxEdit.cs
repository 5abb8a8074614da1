// Stand-in for the DevExpress type DevExpress.Garsator.Editors.PasswordBoxEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Editors {
    /// <summary>A password editor; the edit value is the password.</summary>
    public class PasswordBoxEdit : TextEdit {
    }
}
