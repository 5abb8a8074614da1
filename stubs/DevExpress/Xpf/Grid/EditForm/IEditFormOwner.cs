// Stand-in for the DevExpress type DevExpress.Xpf.Grid.EditForm.IEditFormOwner (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid.EditForm {
    /// <summary>The view side of an edit form.</summary>
    public interface IEditFormOwner {
    }
}
