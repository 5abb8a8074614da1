// Stand-in for the DevExpress type DevExpress.Xpf.Docking.BaseLayoutItem (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Docking {
    using System.Windows.Controls;
    /// <summary>An item of a dock layout: a caption and content.</summary>
    public class BaseLayoutItem : ContentControl {
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register("Caption", typeof(object), typeof(BaseLayoutItem), new PropertyMetadata(null));
        public object Caption { get { return GetValue(CaptionProperty); } set { SetValue(CaptionProperty, value); } }
        public object TabCaption { get; set; }
        public bool AllowClose { get; set; } = true;
        /// <summary>Width of the item in its group (star, pixels or auto).</summary>
        public GridLength ItemWidth { get; set; } = new GridLength(1, GridUnitType.Star);
        public bool AllowDock { get; set; } = true;
        public bool AllowFloat { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
        public bool IsActive { get; set; }
    }
}
