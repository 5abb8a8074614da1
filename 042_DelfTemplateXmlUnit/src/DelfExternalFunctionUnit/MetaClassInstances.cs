/*
 * Gives the external function manager, the external function and its parameter-and-result call
 * each a nested MetaClass holding one public static Instance field, which stays null until
 * assigned.
 */
namespace DelfExternalFunctionUnit
{
    // The class references' shared instances (set by their class constructors).
    public partial class TDelfExternalFunctionManager
    {
        public partial class MetaClass
        {
            public static MetaClass Instance;
        }
    }

    public abstract partial class TDelfExternalFunction
    {
        public partial class MetaClass
        {
            public static MetaClass Instance;
        }
    }

    public partial class TDelfExternalParamAndResult
    {
        public partial class MetaClass
        {
            public static MetaClass Instance;
        }
    }
}
