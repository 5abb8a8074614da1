namespace ZalriVel
{
    public partial class TZalviNorPersonSearchForm
    {
        public partial class TZalviNorPersonSearchFormClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TZalviNorPersonSearchFormClass Instance;
        }
    }
}
