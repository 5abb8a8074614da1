// Stand-in for the DevExpress type DevExpress.Data.Filtering.CriteriaOperator (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Data.Filtering {
    /// <summary>Base of filter criteria.</summary>
    public abstract class CriteriaOperator {
        public abstract bool Fit(string value);
    }
}
