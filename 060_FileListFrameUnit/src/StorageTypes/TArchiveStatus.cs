namespace StorageTypes
{
    /// <summary>
    /// How a storage file can be opened: asUnknown when it is no readable storage (missing, not an
    /// archive, no index); asLocked when another holds it so that it cannot even be read.
    /// </summary>
    [Borland.Delphi.TUnitName("StorageTypes")]
    public enum TArchiveStatus : byte
    {
        asUnknown = 0,
        asOk = 1,
        asReadOnly = 2,
        asWriteDenied = 3,
        asLocked = 4
    }
}
