// Stand-in for the DevExpress type DevExpress.Data.Filtering.CriteriaCompiler (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Data.Filtering {
    using System.Linq;
    /// <summary>Turns a criteria into a predicate over objects of the descriptor's type.</summary>
    public static class CriteriaCompiler {
        public static Func<object, bool> ToUntypedPredicate(CriteriaOperator criteria, CriteriaCompilerDescriptor descriptor) {
            if(criteria == null) return null;
            var properties = descriptor.Type.GetProperties().Where(p => p.PropertyType == typeof(string)).ToArray();
            return o => o != null && properties.Any(p => criteria.Fit((string)p.GetValue(o)));
        }
    }
}
