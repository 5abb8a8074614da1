using DataModelTypes;

namespace CYVEVIAModelUnit
{
    public partial class TMEPModel
    {
        /// <summary>The model manager that holds the model.</summary>
        public IMEPModelManager ModelManager
        {
            get { return FModelManager; }
        }
    }
}
