namespace CustomRuntimeRows
{
    /// <summary>A runtime row manager is a model of the model manager it was made over.</summary>
    public abstract partial class TCustomRuntimeDataRowManager : DataModelTypes.IMEPModel
    {
        public DataModelTypes.IMEPModelManager GetModelManagerInterface()
        {
            return FModelManager;
        }
    }
}
