/*
 * Adapts storage metadata hooks to the IMetaDataUtils interface by forwarding each call to the Do*
 * handlers of a TFileStorageOptions. The options come either from a bound TFileStorage, read
 * afresh on every call, or from an options object supplied directly. When a storage is bound, it
 * also supplies the owner passed to validation and receives a copy of the metadata after each
 * read.
 */
using StorageTypes;

namespace FileStorageUnit
{
    [Borland.Delphi.TUnitName("FileStorageUnit")]
    public class TFileStorageMetaDataUtils : StorageTypes.IMetaDataUtils
    {
        internal FileStorageUnit.TFileStorage FFileStorage;
        internal FileStorageUnit.TFileStorageOptions FOptions;
        
        internal FileStorageUnit.TFileStorageOptions GetOptions()
        {
            FileStorageUnit.TFileStorageOptions Result;
            // A bound storage takes precedence over FOptions. The parameterless constructor sets
            // neither, and then GetOptions returns null.
            if (this.FFileStorage != null)
            {
                Result = this.FFileStorage.Options;
            }
            else
            {
                Result = this.FOptions;
            }
            return Result;
        }
        
        public TFileStorageMetaDataUtils()
        {
        }
        
        public TFileStorageMetaDataUtils(FileStorageUnit.TFileStorage aFileStorage)
        {
            this.FFileStorage = aFileStorage;
        }
        
        public TFileStorageMetaDataUtils(FileStorageUnit.TFileStorageOptions aFileStorageOptions)
        {
            this.FOptions = aFileStorageOptions;
        }
        
        public void KeepOldValues(StorageTypes.TStorageMetaData OldMetaData, StorageTypes.TStorageMetaData NewMetaData)
        {
            this.GetOptions().DoKeepOldValues(OldMetaData, NewMetaData);
        }
        
        public void PostRead(StorageTypes.IReadManager aReadManager, object aInfo, bool ReadingOk)
        {
            this.GetOptions().DoPostRead(aReadManager, aInfo, ReadingOk);
            // Copying happens only after the options hook and only into an existing storage
            // metadata object, because Assign fills that object rather than replacing it. A null
            // result from GetMetaData leaves it unchanged.
            if ((this.FFileStorage != null) && (this.FFileStorage.FMetaData != null))
            {
                StorageTypes.TStorageMetaData MD = aReadManager.GetMetaData();
                if (MD != null)
                {
                    this.FFileStorage.FMetaData.Assign(MD);
                }
            }
        }
        
        public void PreRead(StorageTypes.IReadManager aReadManager, object aInfo)
        {
            this.GetOptions().DoPreRead(aReadManager, aInfo);
        }
        
        public void Validate(StorageTypes.TStorageMetaData MetaData, bool Reading)
        {
            object AOwner;
            if (this.FFileStorage != null)
            {
                AOwner = this.FFileStorage.FOwner;
            }
            else
            {
                AOwner = null;
            }
            this.GetOptions().DoValidate(AOwner, MetaData, Reading);
        }
    }
}
