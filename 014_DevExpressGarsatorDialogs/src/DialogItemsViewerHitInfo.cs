/*
 * Records, in readonly fields set once by the constructor, where a point in a dialog's item list
 * landed: in the column panel or data area, which shell object it hit, and whether that object is
 * selected.
 */
namespace DevExpress.Xpf.Dialogs {
    using DevExpress.Dialogs.Core.Items;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal class DialogItemsViewerHitInfo {
        public readonly bool InColumnPanel;
        public readonly bool IsDataArea;
        public readonly IShellObject ShellObject;
        public readonly IEnumerable<IShellObject> SelectedObjects;
        public readonly bool IsSelectedObject;
        public DialogItemsViewerHitInfo(bool inColumnPanel, bool inDataArea, IShellObject shellObject, IEnumerable<IShellObject> selectedObjects) {
            InColumnPanel = inColumnPanel;
            IsDataArea = inDataArea;
            ShellObject = shellObject;
            SelectedObjects = selectedObjects;
            // This is computed once from the selection passed in, so later changes to that
            // sequence do not update the flag.
            IsSelectedObject = SelectedObjects.Contains(shellObject);
        }
    }
}
