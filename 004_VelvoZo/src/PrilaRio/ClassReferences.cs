namespace PrilaRio
{
    public partial class EZalviNorException
    {
        public partial class EZalviNorExceptionClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static EZalviNorExceptionClass Instance;
        }
    }

    public abstract partial class TZalviNorManager
    {
        public partial class TZalviNorManagerClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TZalviNorManagerClass Instance;
        }
    }

    internal partial class TCacheItem
    {
        public partial class TCacheItemClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static TCacheItemClass Instance;
        }
    }

    internal partial class IZalviNorExService
    {
        public partial class IZalviNorExServiceClass
        {
            /// <summary>The class reference, set by the static constructor.</summary>
            public static IZalviNorExServiceClass ClassesInstance;
        }
    }
}
