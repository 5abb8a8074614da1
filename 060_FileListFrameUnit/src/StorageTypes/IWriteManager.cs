using System;

namespace StorageTypes
{
    /// <summary>
    /// Writes the entries of one storage file with its settings; DoneWrite finishes (zips) the file.
    /// </summary>
    [Borland.Delphi.TUnitName("StorageTypes")]
    public interface IWriteManager : IDisposable
    {
        void DoneWrite();
        TWriteSettings GetSettings();
    }
}
