/*
 * Gives the nested classes df and dg each a static field of the class's own type, left unassigned
 * here.
 */
namespace UserFieldAccountsFrameUnit
{
    public partial class TAccountFieldItem
    {
        public new partial class df
        {
            public static df lz;
        }
    }

    public partial class TAccountFieldDataProviderItem
    {
        public partial class dg
        {
            public static dg ma;
        }
    }
}
