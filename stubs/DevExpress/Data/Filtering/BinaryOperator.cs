// Stand-in for the DevExpress type DevExpress.Data.Filtering.BinaryOperator (vendor library, not served): "Field = Value".
namespace DevExpress.Data.Filtering {
    /// <summary>A field compared for equality with a value.</summary>
    public class BinaryOperator : CriteriaOperator {
        public BinaryOperator(string propertyName, string value) { PropertyName = propertyName; Value = value; }
        public string PropertyName { get; }
        public string Value { get; }
        /// <summary>Whether the field's text equals the value.</summary>
        public override bool Fit(string value) { return string.Equals(value, Value); }
        public override string ToString() { return "[" + PropertyName + "] = '" + Value + "'"; }
    }
}
