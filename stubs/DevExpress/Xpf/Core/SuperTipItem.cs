// Stand-in for the DevExpress type DevExpress.Xpf.Core.SuperTipItem (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core {
    /// <summary>A line of a super tip.</summary>
    public class SuperTipItem {
        public object Content { get; set; }
    }
}
