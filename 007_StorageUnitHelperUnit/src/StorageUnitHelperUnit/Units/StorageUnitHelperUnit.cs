/*
 * Clears TStorageUnitHelper.FStorageUnitHelper to null, on first use of this class through its
 * static constructor and on each Initialize call.
 */
using System.Runtime.CompilerServices;

namespace StorageUnitHelperUnit.Units
{
    public sealed class StorageUnitHelperUnit
    {
        static StorageUnitHelperUnit()
        {
            Initialize();
        }

        public static void Initialize()
        {
            TStorageUnitHelper.FStorageUnitHelper = null;
        }
    }
}
