// Stand-in for the DevExpress type DevExpress.Xpf.Grid.FormatCondition (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    using DevExpress.Xpf.Core.ConditionalFormatting;
    /// <summary>A format applied where a rule holds.</summary>
    public class FormatCondition : FormatConditionBase {
        public Format Format { get; set; }
        public ConditionRule ValueRule { get; set; }
    }
}
