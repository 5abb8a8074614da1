// Stand-in for the DevExpress type DevExpress.Xpf.Core.ConditionalFormatting.ConditionRule (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core.ConditionalFormatting {
    public enum ConditionRule { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }
}
