/*
 * Collection shapes an enclosing member can take, including concurrent collections.
 */
namespace ZALRIZA.AppBase.Common.Cache
{
    public enum EnclosedType
    {
        None,
        Array,
        List,
        ObservableCollection,
        ConcurrentCollection
    }
}
