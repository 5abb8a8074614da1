using System;
using System.IO;
using Borland.Vcl;
using StorageTypes;
using StorageXmlIndexUnit;

namespace FileStorageUnit
{
    /// <summary>
    /// Opening and saving the document of a file storage: the storage file's metadata and entries are read into its owner
    /// (the storage unit) and written from the owner's write entries. While UseLockingFile is set, an opened file is held
    /// open so that no other program writes it (others may still read it).
    /// </summary>
    public partial class TFileStorage
    {
        string FFileName = "";
        bool FUseLockingFile;
        FileStream FLock;

        /// <summary>The file the document was opened from or last saved to (or is to be saved to); "" while it has none.</summary>
        public string FileName
        {
            get { return FFileName; }
            set { FFileName = value ?? ""; }
        }

        public bool UseLockingFile
        {
            get { return FUseLockingFile; }
            set
            {
                FUseLockingFile = value;
                if (value)
                    TakeLock();
                else
                    ReleaseLock();
            }
        }

        /// <summary>
        /// Reads the storage file aFileName (made absolute) into the owner: its metadata (validated by the options'
        /// handler), then each entry of the index whose type a read kind is registered for. False when the file is not
        /// there, is no storage file or an entry fails; the owner then holds what was read before the failure.
        /// </summary>
        public bool Open(ref string aFileName)
        {
            aFileName = Path.GetFullPath(aFileName);
            if (!File.Exists(aFileName))
                return false;
            ReleaseLock();
            IReadManager ReadManager = StorageManagerUnit.TStorageManager.GetReadManager(aFileName);
            bool Result = false;
            try
            {
                TStorageMetaData MetaData = ReadManager.GetMetaData();
                if (MetaData == null)
                    return false;
                FMetaData.Assign(MetaData);
                FOptions.DoValidate(FOwner, FMetaData, true);
                FOptions.DoPreRead(ReadManager, FOwner);
                // the index (asking for entries of no type): its top entries, in its order; nested ones are read by their parents
                IXMLFileType Index;
                ReadManager.CreateEntriesWithClass("", typeof(TStorageReadEntry), new TObjectList(), out Index);
                Result = true;
                foreach (TStorageReadEntry Entry in StorageEntryFactoryUnit.TStorageEntryFactory.CreateEntries(Index, FMetaData, null))
                    if (!(Result = ReadManager.ReadEntry(Entry, FOwner)))
                        break;
                FOptions.DoPostRead(ReadManager, FOwner, Result);
            }
            finally
            {
                ReadManager.Close();
            }
            if (Result)
            {
                FFileName = aFileName;
                if (FUseLockingFile)
                    TakeLock();
            }
            return Result;
        }

        /// <summary>
        /// Writes the owner's document into the storage file aFileName (made absolute): the metadata (completed by the
        /// options' handlers), then each of the owner's write entries. The file becomes the document's file.
        /// </summary>
        public void Save(string aFileName, TWriteSettings aSettings)
        {
            aFileName = Path.GetFullPath(aFileName);
            TStorageMetaData OldMetaData = new TStorageMetaData();
            OldMetaData.Assign(FMetaData);
            FOptions.DoKeepOldValues(OldMetaData, FMetaData);
            FOptions.DoValidate(FOwner, FMetaData, false);
            bool Relock = FLock != null;
            ReleaseLock();
            try
            {
                using (IWriteManager WriteManager = StorageManagerUnit.TStorageManager.GetWriteManager(aFileName, FMetaData, aSettings))
                {
                    foreach (IStorageWriteEntry Entry in ((PelviZo.TMEPStorageUnit)FOwner).GetWriteEntries())
                    {
                        IWriteNotification Notification = Entry as IWriteNotification;
                        if (Notification != null)
                            Notification.PreWrite(WriteManager);
                        WriteManager.WriteEntry(Entry, null);
                        if (Notification != null)
                            Notification.PostWrite(WriteManager);
                    }
                    WriteManager.DoneWrite();
                }
                FFileName = aFileName;
            }
            finally
            {
                if (Relock || FUseLockingFile)
                    TakeLock();
            }
        }

        void TakeLock()
        {
            if (FLock == null && FFileName != "" && File.Exists(FFileName))
                FLock = new FileStream(FFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        void ReleaseLock()
        {
            if (FLock != null)
            {
                FLock.Dispose();
                FLock = null;
            }
        }
    }
}
