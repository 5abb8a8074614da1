using PelviZo;

namespace TorvaVio
{
    /// <summary>
    /// The storage unit a model manager belongs to, which the command model managers look their
    /// application process up by.
    /// </summary>
    public abstract partial class TMEPModelManager
    {
        internal TMEPStorageUnit FStorageUnit;

        public TMEPStorageUnit StorageUnit
        {
            get { return FStorageUnit; }
            set { FStorageUnit = value; }
        }

        object DataModelTypes.IMEPModelManager.GetStorageUnit()
        {
            return FStorageUnit;
        }
    }
}
