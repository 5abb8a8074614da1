namespace WordProcessorStrings.Units
{
    /// <summary>
    /// The word-processor units' resource strings. Their texts are not in the tree: LoadResString hands back each string's
    /// identifier until they are filled in.
    /// </summary>
    public sealed class WordProcessorStrings
    {
    }
}
