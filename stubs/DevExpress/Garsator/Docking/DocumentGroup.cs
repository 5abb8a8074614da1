// Stand-in for the DevExpress type DevExpress.Garsator.Docking.DocumentGroup (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Docking {
    /// <summary>A group of document tabs.</summary>
    public class DocumentGroup : LayoutGroup {
        public static readonly DependencyProperty ShowTabHeadersProperty = DependencyProperty.Register("ShowTabHeaders", typeof(bool), typeof(DocumentGroup), new PropertyMetadata(true));
        public bool ShowTabHeaders { get { return (bool)GetValue(ShowTabHeadersProperty); } set { SetValue(ShowTabHeadersProperty, value); } }
    }
}
