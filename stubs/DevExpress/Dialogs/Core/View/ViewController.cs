// Stand-in for the DevExpress type DevExpress.Dialogs.Core.View.ViewController (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Dialogs.Core.Items;
using DevExpress.Dialogs.Core.Collections;
using DevExpress.Dialogs.Core.ContextMenu;
using DevExpress.Dialogs.Core.Base.Helpers;
using DevExpress.Dialogs.Core.Base.Structures;
using DevExpress.Dialogs.Core.View.Behaviors;

namespace DevExpress.Dialogs.Core.View {
    public class ViewController {
        public ISupportDisposeItemsCollection<IShellObject> Items { get; set; }
        public ViewMode Mode { get; set; }
        public int IconSize { get; set; }
        public IShellObject FocusedItem { get; set; }
        public IEnumerable<IShellObject> SelectedItems { get; set; }
        public IFilterInfo[] PredefinedFilters { get; set; }
        public ViewBehavior CurrentViewBehavior { get; set; }
        public event EventHandler ViewModeChanged;
        public event EventHandler IconSizeChanged;
        public event EventHandler ItemsAsyncCalculationBegin;
        public event EventHandler ItemsAsyncCalculationEnd;
        public event EventHandler DataSourceUpdated;
        public event EventHandler DataSourceItemChanged;
        public event EventHandler ItemImageChanged;
        public event EventHandler<AcceptEventArgs> Accepted;
        public void SetContext(BehaviorContext context) {
        }
        public void MouseDoubleClick(MouseButtonType button, IContextMenuProvider contextMenuProvider) {
        }
        public void MouseUp(MouseButtonType button, IContextMenuProvider contextMenuProvider) {
        }
    }
}
