using System.Runtime.CompilerServices;

namespace BaseAppStorageUnit
{
    public partial class TBaseAppStorageUnit
    {
        static readonly ConditionalWeakTable<MvModelUnit.TModelManager, TBaseAppStorageUnit> FOwners = new ConditionalWeakTable<MvModelUnit.TModelManager, TBaseAppStorageUnit>();

        public TBaseAppStorageUnit()
        {
            FOwners.Add(FModelManager, this);
        }

        /// <summary>
        /// The storage unit whose models ModelManager holds; nil for a model manager of no storage unit.
        /// </summary>
        internal static TBaseAppStorageUnit FindOwner(MvModelUnit.TModelManager ModelManager)
        {
            TBaseAppStorageUnit Result;
            return ModelManager != null && FOwners.TryGetValue(ModelManager, out Result) ? Result : null;
        }
    }
}
