/*
 * Holds a shared MetaTSieFileReader instance in a static field of the nested class.
 */
namespace SieImportUnit
{
    public partial class TSieFileReader
    {
        public partial class MetaTSieFileReader
        {
            public static MetaTSieFileReader Instance;
        }
    }
}
