/*
 * Message texts; the %s in cCanNotFindParentModel is filled in by the caller's formatting.
 */
namespace MvModelUnit.Units
{
    /// <summary>
    /// The unit's resource strings.
    /// </summary>
    public sealed class MvModelUnit
    {
        public static readonly string cCanNotFindParentModel = "Can not find the parent model %s";
        public static readonly string cCanNotAddModel = "Can not add a model without a parent model";
    }
}
