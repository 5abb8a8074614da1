using StorageTypes;

namespace FileStorageUnit
{
    [Borland.Delphi.TUnitName("FileStorageUnit")]
    public delegate void TKeepOldValuesEvent(TStorageMetaData OldMetaData, TStorageMetaData NewMetaData);

    [Borland.Delphi.TUnitName("FileStorageUnit")]
    public delegate void TPreReadEvent(IReadManager aReadManager, object aInfo);

    [Borland.Delphi.TUnitName("FileStorageUnit")]
    public delegate void TPostReadEvent(IReadManager aReadManager, object aInfo, bool ReadingOk);

    [Borland.Delphi.TUnitName("FileStorageUnit")]
    public delegate void TValidateMetaDataEvent(object aOwner, TStorageMetaData MetaData, bool Reading);

    /// <summary>
    /// The options of a file storage: the handlers the program gives for its metadata hooks; a hook
    /// without a handler does nothing.
    /// </summary>
    [Borland.Delphi.TUnitName("FileStorageUnit")]
    public class TFileStorageOptions
    {
        public TKeepOldValuesEvent OnKeepOldValues;
        public TPreReadEvent OnPreRead;
        public TPostReadEvent OnPostRead;
        public TValidateMetaDataEvent OnValidate;

        /// <summary>The file filter and the default extension the program's file dialogs offer for the storage's files.</summary>
        public string DialogFileFilter = "";
        public string DefaultFileExtention = "";

        public void DoKeepOldValues(TStorageMetaData OldMetaData, TStorageMetaData NewMetaData)
        {
            if (this.OnKeepOldValues != null)
                this.OnKeepOldValues(OldMetaData, NewMetaData);
        }

        public void DoPreRead(IReadManager aReadManager, object aInfo)
        {
            if (this.OnPreRead != null)
                this.OnPreRead(aReadManager, aInfo);
        }

        public void DoPostRead(IReadManager aReadManager, object aInfo, bool ReadingOk)
        {
            if (this.OnPostRead != null)
                this.OnPostRead(aReadManager, aInfo, ReadingOk);
        }

        public void DoValidate(object aOwner, TStorageMetaData MetaData, bool Reading)
        {
            if (this.OnValidate != null)
                this.OnValidate(aOwner, MetaData, Reading);
        }
    }
}
