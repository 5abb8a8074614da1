namespace DelfModelManagerUnit
{
    public partial class TDelfModelManagerCreator : CYVEVIAModelManagerFactoryUnit.IMEPModelManagerCreator
    {
    }
}
