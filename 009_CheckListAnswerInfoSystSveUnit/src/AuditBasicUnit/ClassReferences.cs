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
