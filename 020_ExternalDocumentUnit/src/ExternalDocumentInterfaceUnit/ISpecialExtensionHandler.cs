namespace ExternalDocumentInterfaceUnit
{
    /// <summary>
    /// A handler of the files of an office program (the Word and Excel handlers implement it). No caller reads a member
    /// through it.
    /// </summary>
    [Borland.Delphi.TUnitName("ExternalDocumentInterfaceUnit")]
    public interface ISpecialExtensionHandler
    {
    }
}
