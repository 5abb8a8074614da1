using DataModelTypes;

namespace TorvaVio
{
    public abstract partial class TMEPModelManager
    {
        /// <summary>Takes the model in (after the ones it holds).</summary>
        public void AddModel(IMEPModel aModel)
        {
            FModels.Add(aModel);
        }

        public IMEPModel get_Models(int Index)
        {
            return FModels[Index];
        }
    }
}
