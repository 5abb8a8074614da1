// Stand-in for the DevExpress type DevExpress.Xpf.Editors.ListBoxEditItem (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    using System.Windows.Controls;
    /// <summary>An item container of ListBoxEdit.</summary>
    public class ListBoxEditItem : ListBoxItem {
        public ListBoxEdit Owner { get { return ItemsControl.ItemsControlFromItemContainer(this) as ListBoxEdit; } }
    }
}
