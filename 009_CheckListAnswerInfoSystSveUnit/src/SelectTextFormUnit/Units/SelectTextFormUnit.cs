namespace SelectTextFormUnit.Units
{
    /// <summary>The unit class of SelectTextFormUnit; it has nothing to initialise.</summary>
    public sealed class SelectTextFormUnit
    {
    }
}
