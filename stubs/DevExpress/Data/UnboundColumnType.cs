// Stand-in for the DevExpress type DevExpress.Data.UnboundColumnType (vendor library, not served).
namespace DevExpress.Data {
    /// <summary>Value type of an unbound grid column; Bound for a column that shows a row field.</summary>
    public enum UnboundColumnType {
        Bound,
        Integer,
        Decimal,
        DateTime,
        String,
        Boolean,
        Object
    }
}
