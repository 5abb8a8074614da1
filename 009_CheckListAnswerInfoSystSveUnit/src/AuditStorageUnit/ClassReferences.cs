/*
 * Adds a static field bsl, of type fw, to the nested class fw.
 */
namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        public partial class fw
        {
            public static fw bsl;
        }
    }
}
