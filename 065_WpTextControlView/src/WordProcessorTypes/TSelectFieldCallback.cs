namespace WordProcessorTypes
{
    /// <summary>
    /// Asks the user for a field to insert in a document; true with the field's text when one was chosen.
    /// </summary>
    public delegate bool TSelectFieldCallback(ref string aFieldText);
}
