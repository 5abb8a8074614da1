// Stand-in for the DevExpress type DevExpress.Data.Filtering.CriteriaOperator (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Data.Filtering {
    /// <summary>Base of filter criteria.</summary>
    public abstract class CriteriaOperator {
        public abstract bool Fit(string value);
        /// <summary>Reads a "Field = Value" criterion (brackets and quotes around the parts are dropped).</summary>
        public static CriteriaOperator Parse(string criteria) {
            var parts = (criteria ?? "").Split(new[] { '=' }, 2);
            if(parts.Length != 2) throw new System.FormatException("Only 'Field = Value' criteria are read: " + criteria);
            return new BinaryOperator(parts[0].Trim().Trim('[', ']'), parts[1].Trim().Trim('\'', '"'));
        }
    }
}
