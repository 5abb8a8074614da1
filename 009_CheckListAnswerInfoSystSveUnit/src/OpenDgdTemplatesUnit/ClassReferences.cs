/*
 * Holds the shared class references of the open dgd templates list and of the dgd storage unit
 * manager.
 */
namespace OpenDgdTemplatesUnit
{
    public partial class TOpenDgdTemplates
    {
        public partial class MetaTOpenDgdTemplates
        {
            public static MetaTOpenDgdTemplates Instance;
        }
    }

    public partial class TDgdStorageUnitManager
    {
        public partial class MetaTDgdStorageUnitManager
        {
            public static MetaTDgdStorageUnitManager Instance;
        }
    }
}
