namespace TreeNodeDataUnit.Units
{
    /// <summary>The unit class of TreeNodeDataUnit (the template's nodes); it has nothing to initialise.</summary>
    public sealed class TreeNodeDataUnit
    {
    }
}
