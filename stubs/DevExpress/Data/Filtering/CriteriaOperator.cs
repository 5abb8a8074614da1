// Stand-in for the DevExpress type DevExpress.Data.Filtering.CriteriaOperator (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Data.Filtering {
    /// <summary>Base of filter criteria.</summary>
    public abstract class CriteriaOperator {
        /// <summary>Whether the criterion holds when every field holds the text.</summary>
        public virtual bool Fit(string value) { return Fit(name => value); }
        /// <summary>The criterion's value for a row whose fields the function gives by name (a condition's is true or false); null for one that reads no row (a search's).</summary>
        internal virtual object Evaluate(Func<string, object> field) { return null; }
        /// <summary>Whether a row, whose fields the function gives by name, fits: the criterion is true for it.</summary>
        internal bool Fit(Func<string, object> field) { return Evaluate(field) is bool fits && fits; }
        /// <summary>Reads a criterion in the forms CriteriaParser reads; null or blank text gives null (no criterion), another form throws FormatException.</summary>
        public static CriteriaOperator Parse(string criteria) {
            return string.IsNullOrWhiteSpace(criteria) ? null : CriteriaParser.Parse(criteria);
        }
    }
}
