/*
 * Holds the class reference that TAuditConversionSve.Meta's constructor reads as its parent.
 */
namespace AuditConversionUnit
{
    public partial class TAuditConversion
    {
        public partial class MetaTAuditConversion
        {
            public static MetaTAuditConversion Instance;
        }
    }
}
