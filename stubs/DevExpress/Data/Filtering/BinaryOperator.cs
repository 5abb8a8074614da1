// Stand-in for the DevExpress type DevExpress.Data.Filtering.BinaryOperator (vendor library, not served): "Left op Right".
using System;
namespace DevExpress.Data.Filtering {
    /// <summary>Two operands (a field or a value) compared by =, &lt;&gt;, &gt;, &lt;, &gt;= or &lt;=.</summary>
    public class BinaryOperator : CriteriaOperator {
        internal BinaryOperator(CriteriaOperator left, string op, CriteriaOperator right) { LeftOperand = left; Operator = op; RightOperand = right; }
        public CriteriaOperator LeftOperand { get; }
        public CriteriaOperator RightOperand { get; }
        /// <summary>=, &lt;&gt;, &gt;, &lt;, &gt;= or &lt;=.</summary>
        internal string Operator { get; }
        /// <summary>Whether the operands' values compare so; values that cannot be compared are only unequal.</summary>
        internal override object Evaluate(Func<string, object> field) {
            var order = Compare(LeftOperand.Evaluate(field), RightOperand.Evaluate(field));
            switch(Operator) {
                case "=": return order == 0;
                case "<>": return order != 0;
                case ">": return order > 0;
                case "<": return order < 0;
                case ">=": return order >= 0;
                default: return order <= 0;
            }
        }
        /// <summary>The order of two values: numbers (enums too) by value, and a text against a number or a truth value as the one it reads as; texts ordinal; other values of one type by their own order. Two nulls are equal; null when they cannot be compared.</summary>
        internal static int? Compare(object a, object b) {
            if(a == null || b == null) return a == null && b == null ? 0 : (int?)null;
            if(a is string && !(b is string)) return -Compare(b, a);
            if(b is string text) {
                if(IsNumber(a)) { decimal number; if(!decimal.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number)) return null; b = number; }
                else if(a is bool) { bool truth; if(!bool.TryParse(text, out truth)) return null; b = truth; }
                else if(a is string) return string.CompareOrdinal((string)a, text);
            }
            if(IsNumber(a) && IsNumber(b)) {
                try { return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b)); }
                catch(OverflowException) { return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b)); }
            }
            return a.GetType() == b.GetType() && a is IComparable comparable ? comparable.CompareTo(b) : Equals(a, b) ? 0 : (int?)null;
        }
        static bool IsNumber(object value) {
            var code = Convert.GetTypeCode(value);
            return code >= TypeCode.SByte && code <= TypeCode.Decimal;
        }
        public override string ToString() { return LeftOperand + " " + Operator + " " + RightOperand; }
    }
}
