// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Dialogs.v18.2: type DevExpress.Xpf.Dialogs.Controls.BreadCrumbControl.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;

namespace DevExpress.Xpf.Dialogs.Controls {
    public class BreadCrumbControl : Control {
        readonly ObservableCollection<string> typedPaths = new ObservableCollection<string>();
        public IBreadCrumbDataAdapter DataAdapter { get; set; }
        public object CurrentItem { get; set; }
        public ObservableCollection<string> TypedPaths { get { return typedPaths; } }
        public event EventHandler<BreadCrumbWrongPathEventArgs> WrongPathTyped;
        public event EventHandler<BreadCrumbCurrentItemChangedEventArgs> CurrentItemChanged;
        public event EventHandler<BreadCrumbPathBoxSourceItemChangedEventArgs> PathBoxSourceItemChanged;
        public event EventHandler<BreadCrumbPathBoxSourceChangedEventArgs> PathBoxSourceChanged;
        public event EventHandler<BreadCrumbHistoryChangedEventArgs> HistoryChanged;
        public event EventHandler<BreadCrumbNodeCollapsedEventArgs> NodeCollapsed;
    }
}
