// Stand-in for the DevExpress type DevExpress.Xpf.Core.ConditionalFormatting.Format (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core.ConditionalFormatting {
    using System.Windows.Media;
    /// <summary>How a cell that meets a condition is drawn.</summary>
    public class Format {
        public ImageSource Icon { get; set; }
        public Brush Background { get; set; }
        public Brush Foreground { get; set; }
    }
}
