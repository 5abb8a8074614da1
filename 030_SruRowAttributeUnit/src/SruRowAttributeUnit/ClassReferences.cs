namespace SruRowAttributeUnit
{
    // The static fields that the class references' static constructors assign.
    public partial class TSruRowAttribute { public partial class MetaClass { public static MetaClass Instance; } }
    public partial class TSruDataList { public partial class MetaClass { public static MetaClass Instance; } }
    public partial class TSruData { public partial class MetaClass { public static MetaClass Instance; } }
    public partial class TSruRowAttributeMetaData { public partial class MetaClass { public static MetaClass Instance; } }
    internal partial class TSruRowAttributeConstructor { public partial class MetaClass { public static MetaClass Instance; } }
    internal partial class TGetSruCodes { public partial class MetaClass { public static MetaClass Instance; } }
}

namespace SruSiaManagerUnit
{
    public partial class TSruSiaManager
    {
        public partial class MetaClass { public static MetaClass Instance; }
        internal partial class TModelData { public partial class MetaClass { public static MetaClass Instance; } }
    }
    internal partial class TLoader { public partial class MetaClass { public static MetaClass Instance; } }
}

namespace ValidateSruSIAFileFormUnit
{
    public partial class TValidateSruSIAFileForm { public partial class MetaClass { public static MetaClass Instance; } }
}

namespace SelectSruSIAFilesFormUnit
{
    public partial class TSelectSruSIAFilesForm { public partial class MetaClass { public static MetaClass Instance; } }
}
