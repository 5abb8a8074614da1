/*
 * Severity levels numbered upward from None (0) to High (3), so numeric comparisons follow that
 * order.
 */
namespace WeltaTix.Controls.Helpers
{
    public enum SeverityEnum
    {
        None = 0,
        Low = 1,
        Medium = 2,
        High = 3,
    }
}
