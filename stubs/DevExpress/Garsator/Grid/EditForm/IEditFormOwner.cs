// Stand-in for the DevExpress type DevExpress.Garsator.Grid.EditForm.IEditFormOwner (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Grid.EditForm {
    /// <summary>The view side of an edit form.</summary>
    public interface IEditFormOwner {
    }
}
