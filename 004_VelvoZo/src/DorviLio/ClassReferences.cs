namespace DorviLio
{
    public partial class TZalviNorSystemManager
    {
        public partial class TZalviNorSystemManagerClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TZalviNorSystemManagerClass Instance;
        }
    }
}
