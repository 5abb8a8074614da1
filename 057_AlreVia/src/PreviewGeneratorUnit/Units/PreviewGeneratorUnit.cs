namespace PreviewGeneratorUnit.Units
{
    /// <summary>The unit class of PreviewGeneratorUnit (units run it before they are used).</summary>
    public sealed class PreviewGeneratorUnit
    {
    }
}
