/*
 * Declares a static Instance field on the nested MetaTAuditTreeHelper class.
 */
namespace AuditTreeHelperUnit
{
    public partial class TAuditTreeHelper
    {
        public partial class MetaTAuditTreeHelper
        {
            public static MetaTAuditTreeHelper Instance;
        }
    }
}
