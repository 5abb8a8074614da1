using DataModelTypes;

namespace CYVEVIAModelUnit
{
    /// <summary>
    /// A model of a model manager (the audit step model, the report data model ...): it keeps the manager it was made for.
    /// </summary>
    [Borland.Delphi.TUnitName("CYVEVIAModelUnit")]
    public partial class TMEPModel : IMEPModel
    {
        internal IMEPModelManager FModelManager;

        public TMEPModel(IMEPModelManager ModelManager)
        {
            FModelManager = ModelManager;
        }

        public IMEPModelManager GetModelManagerInterface()
        {
            return FModelManager;
        }
    }
}
