/*
 * Adds the static Instance field of TAuditFormHelper's class reference, null until assigned.
 */
namespace AuditFormHelperUnit
{
    public partial class TAuditFormHelper
    {
        public partial class MetaTAuditFormHelper
        {
            public static MetaTAuditFormHelper Instance;
        }
    }
}
