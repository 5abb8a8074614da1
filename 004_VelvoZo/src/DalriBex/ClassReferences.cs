namespace DalriBex
{
    public partial class TZalviNorCompanySearchForm
    {
        public partial class TZalviNorCompanySearchFormClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TZalviNorCompanySearchFormClass Instance;
        }
    }
}
