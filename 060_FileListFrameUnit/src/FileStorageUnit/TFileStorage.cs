using StorageTypes;

namespace FileStorageUnit
{
    /// <summary>
    /// A document kept in a storage file: its owner, its options and the metadata it was read with.
    /// </summary>
    [Borland.Delphi.TUnitName("FileStorageUnit")]
    public partial class TFileStorage
    {
        internal object FOwner;
        internal TStorageMetaData FMetaData;
        internal TFileStorageOptions FOptions;

        public TFileStorage(object aOwner)
        {
            this.FOwner = aOwner;
            this.FMetaData = new TStorageMetaData();
            this.FOptions = new TFileStorageOptions();
        }

        public TFileStorageOptions Options { get { return this.FOptions; } }

        public TStorageMetaData MetaData { get { return this.FMetaData; } }
    }
}
