// Stand-in for the DevExpress type DevExpress.Dialogs.Core.ContextMenu.IContextMenuProvider (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Dialogs.Core.Base.Structures;

namespace DevExpress.Dialogs.Core.ContextMenu {
    public interface IContextMenuProvider {
        KeyboardModifiers GetActiveKeyboardModifiers();
        POINT GetMouseLocation();
        System.Drawing.Color GetBackgroundColor();
        SIZE MeasureItem(System.Drawing.Graphics g, MenuItemInfoBase menuItemInfo);
        void DrawItem(System.Drawing.Graphics g, MenuItemInfoBase menuItemInfo, DrawItemInfo drawInfo);
        void ProvideError(Exception exception);
        ICommandsProvider CommandsProvider { get; }
    }
}
