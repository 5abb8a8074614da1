// Stand-in for the DevExpress type DevExpress.Data.Filtering.SearchCriteriaOperator (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Data.Filtering {
    /// <summary>Criteria of a search text: a value fits when it matches the text by the condition.</summary>
    public class SearchCriteriaOperator : CriteriaOperator {
        public string Text { get; }
        public FilterCondition Condition { get; }
        public SearchCriteriaOperator(string text, FilterCondition condition) { Text = text; Condition = condition; }
        public override bool Fit(string value) {
            if(value == null) return false;
            switch(Condition) {
                case FilterCondition.StartsWith: return value.StartsWith(Text, StringComparison.CurrentCultureIgnoreCase);
                case FilterCondition.Equals: return string.Equals(value, Text, StringComparison.CurrentCultureIgnoreCase);
                default: return value.IndexOf(Text, StringComparison.CurrentCultureIgnoreCase) >= 0;
            }
        }
    }
}
