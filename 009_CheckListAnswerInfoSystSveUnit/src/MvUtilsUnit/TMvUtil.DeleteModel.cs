using MvModelUnit;

namespace MvUtilsUnit
{
    public partial class TMvUtil
    {
        /// <summary>Deletes the model at Address from the storage unit's model tree (its observers are told); no such model leaves the tree as it is.</summary>
        public static void DeleteModel(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, IAddress Address)
        {
            AppStorageUnit.ModelManager.DeleteModel(Address);
        }
    }
}
