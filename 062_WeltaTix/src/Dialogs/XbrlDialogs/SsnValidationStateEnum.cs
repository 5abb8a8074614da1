/*
 * Validation outcome where Default, at zero, is neither Invalid nor Valid and is the uninitialised
 * value.
 */
namespace WeltaTix.Dialogs.XbrlDialogs
{
    public enum SsnValidationStateEnum
    {
        Default = 0,
        Invalid = 1,
        Valid = 2
    }
}
