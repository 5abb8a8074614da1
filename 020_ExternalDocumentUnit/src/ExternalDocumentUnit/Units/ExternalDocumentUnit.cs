namespace ExternalDocumentUnit.Units
{
    /// <summary>
    /// The ExternalDocumentUnit unit; its initialization has nothing to set up.
    /// </summary>
    public sealed class ExternalDocumentUnit
    {
    }
}
