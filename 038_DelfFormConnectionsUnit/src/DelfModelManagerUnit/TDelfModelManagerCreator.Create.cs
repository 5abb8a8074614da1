namespace DelfModelManagerUnit
{
    /// <summary>Makes Delf model managers for the model manager factory (registered by the unit under TDelfModelManager.TTypeKey).</summary>
    public partial class TDelfModelManagerCreator
    {
        public DataModelTypes.IMEPModelManager CreateModelManager()
        {
            return new TDelfModelManager();
        }
    }
}
