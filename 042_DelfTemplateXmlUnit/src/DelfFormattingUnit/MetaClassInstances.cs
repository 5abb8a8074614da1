namespace DelfFormattingUnit
{
    // The class references' shared instances (set by their class constructors).
    internal partial class TDelfFormatSettings
    {
        public partial class MetaClass
        {
            public static MetaClass Instance;
        }
    }

    public partial class TDelfFormatting
    {
        public partial class MetaClass
        {
            public static MetaClass Instance;
        }
    }
}
