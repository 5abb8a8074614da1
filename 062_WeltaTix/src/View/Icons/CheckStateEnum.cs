/*
 * Check states where Default, at zero, differs from an explicit None at one.
 */
namespace WeltaTix.View.Icons
{
    public enum CheckStateEnum
    {
        Default = 0,
        None = 1,
        Checked = 2,
        DoubleChecked = 3
    }
}
