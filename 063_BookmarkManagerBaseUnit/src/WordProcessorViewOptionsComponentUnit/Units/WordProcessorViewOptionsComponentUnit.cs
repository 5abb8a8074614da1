namespace WordProcessorViewOptionsComponentUnit.Units
{
    /// <summary>
    /// The unit class of WordProcessorViewOptionsComponentUnit (the component's class constructor runs it).
    /// </summary>
    public sealed class WordProcessorViewOptionsComponentUnit
    {
    }
}
