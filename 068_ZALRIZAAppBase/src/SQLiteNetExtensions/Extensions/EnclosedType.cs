/*
 * Collection shapes a relationship property can take, or None.
 */
namespace SQLiteNetExtensions.Extensions {
    public enum EnclosedType {
        None,
        Array,
        List,
        ObservableCollection
    }
}
