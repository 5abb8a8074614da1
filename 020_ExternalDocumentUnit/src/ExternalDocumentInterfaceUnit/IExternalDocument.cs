namespace ExternalDocumentInterfaceUnit
{
    /// <summary>
    /// An external document (a file attached to the document) as the other units see it; TExternalDocument implements it.
    /// No caller reads a member through it.
    /// </summary>
    [Borland.Delphi.TUnitName("ExternalDocumentInterfaceUnit")]
    public interface IExternalDocument
    {
    }
}
