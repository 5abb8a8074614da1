// Stand-in for the DevExpress type DevExpress.Xpf.Grid.EditForm.IEditFormManager (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid.EditForm {
    /// <summary>Shows and hides the edit form of a view.</summary>
    public interface IEditFormManager {
        void ShowEditForm();
        void HideEditForm();
    }
}
