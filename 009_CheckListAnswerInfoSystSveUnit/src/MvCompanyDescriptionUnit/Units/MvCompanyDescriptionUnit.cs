namespace MvCompanyDescriptionUnit.Units
{
    /// <summary>The unit class of MvCompanyDescriptionUnit; it has nothing to initialise.</summary>
    public sealed class MvCompanyDescriptionUnit
    {
    }
}
