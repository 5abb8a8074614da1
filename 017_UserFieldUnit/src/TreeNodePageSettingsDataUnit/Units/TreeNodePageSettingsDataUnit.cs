namespace TreeNodePageSettingsDataUnit.Units
{
    /// <summary>The unit class of TreeNodePageSettingsDataUnit (the page settings nodes); it has nothing to initialise.</summary>
    public sealed class TreeNodePageSettingsDataUnit
    {
    }
}
