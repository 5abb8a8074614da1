/*
 * Contract for painting owner-drawn menu items: the menu background color, the size of each item
 * and the drawing of an item into its bounds. ContextMenuProvider forwards its menu calls to an
 * implementation of it.
 */
using Color = System.Drawing.Color;
using Size = DevExpress.Dialogs.Core.Base.Structures.SIZE;
using MenuItemInfoBase = DevExpress.Dialogs.Core.ContextMenu.MenuItemInfoBase;
using Graphics = System.Drawing.Graphics;
using DrawItemInfo = DevExpress.Dialogs.Core.ContextMenu.DrawItemInfo;

namespace DevExpress.Xpf.Dialogs.ContextMenu {
    public interface IContextMenuPainter {
        Color GetMenuBackGroundColor();
        Size MeasureItem(Graphics g, MenuItemInfoBase menuItemInfo);
        void DrawItem(Graphics g, MenuItemInfoBase menuItemInfo, DrawItemInfo drawInfo);
    }
}
