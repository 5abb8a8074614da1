// Stand-in for the DevExpress type DevExpress.Garsator.Core.SuperTipItem (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Core {
    /// <summary>A line of a super tip.</summary>
    public class SuperTipItem {
        public object Content { get; set; }
    }
}
