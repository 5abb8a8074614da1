// Stand-in for the DevExpress type DevExpress.Data.Filtering.FilterCondition (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Data.Filtering {
    public enum FilterCondition { Default, Contains, StartsWith, Like, Equals }
}
