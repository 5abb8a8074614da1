/*
 * Declares one part of a sealed partial class, holding a static method with an empty body, so
 * calling it does nothing.
 */
namespace MvAuditStep_NO_Unit.Units
{
    public sealed partial class MvAuditStep_NO_Unit
    {
        public static void cxh()
        {
        }
    }
}
