/*
 * Gives the nested MetaClass of eight unit types a static Instance field of its own type. The
 * fields have no initialiser, so each one stays null until something assigns it.
 */
namespace DelfTypesUnit
{
    // The class references' shared instances (set by their class constructors).
    public partial class TBinMsgArgObj
    {
        public partial class MetaClass
        {
            /// <summary>
            /// The field is not readonly, unlike the Instance fields of the other units' class
            /// references, so it can be assigned after declaration. Reading it before that gives
            /// null.
            /// </summary>
            public static MetaClass Instance;
        }
    }

    public partial class TBinPathObj
    {
        public partial class MetaClass
        {
            public static MetaClass Instance;
        }
    }

    public partial class TStrToBinMsgArgObj
    {
        public partial class MetaClass
        {
            public static MetaClass Instance;
        }
    }

    public partial class TBinParamObj
    {
        public partial class MetaClass
        {
            public static MetaClass Instance;
        }
    }

    public partial class TMetaObj
    {
        public partial class MetaClass
        {
            public static MetaClass Instance;
        }
    }

    public partial class TBinTypeObj
    {
        public partial class MetaClass
        {
            public static MetaClass Instance;
        }
    }

    public partial class TStoragePathObj
    {
        public partial class MetaClass
        {
            public static MetaClass Instance;
        }
    }

    public partial class TDelfInstanceList
    {
        public partial class MetaClass
        {
            public static MetaClass Instance;
        }
    }
}
