// Stand-in for the DevExpress type DevExpress.Dialogs.Core.ContextMenu.MenuItemInfoBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.ContextMenu {
    public class MenuItemInfoBase {
        public ItemType ItemType { get; set; }
        public string Text { get; set; }
        public bool HasSubMenu { get; set; }
        public virtual System.Drawing.Image GetImage(ImageType imageType) {
            return null;
        }
    }
}
