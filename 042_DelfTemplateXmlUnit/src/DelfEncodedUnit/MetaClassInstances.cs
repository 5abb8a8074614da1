namespace DelfEncodedUnit
{
    // The class references' shared instances (set by their class constructors).
    public partial class TEncodedParser
    {
        public partial class MetaClass
        {
            public static MetaClass Instance;
        }
    }
}
