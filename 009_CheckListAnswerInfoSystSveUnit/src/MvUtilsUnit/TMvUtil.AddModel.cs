using MvModelUnit;

namespace MvUtilsUnit
{
    public partial class TMvUtil
    {
        /// <summary>
        /// Adds Model under Parent: through the storage unit's model manager when there is one (its observers are told),
        /// else to Parent itself. Answers Model.
        /// </summary>
        public static TMd AddModel(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMd Parent, TMd Model)
        {
            if (AppStorageUnit != null)
                return AppStorageUnit.ModelManager.AddModel(Parent, Model);
            return Parent.AddModel(Model, true);
        }
    }
}
