/*
 * Adds static reference fields to nested partial classes of TAuditBasic and TStrUtils; each is
 * null until assigned.
 */
namespace AuditBasicUnit
{
    public partial class TAuditBasic
    {
        public partial class ft
        {
            public static ft bsi;
        }
    }
}

namespace AuditBasicUnit
{
    public partial class TStrUtils
    {
        public partial class MetaTStrUtils
        {
            public static MetaTStrUtils Instance;
        }
    }
}
