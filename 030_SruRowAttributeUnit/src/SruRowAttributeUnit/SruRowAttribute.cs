/*
 * Tracks the SIA model files that account rows refer to, chooses the active one and gathers SRU
 * codes for one file. TSruRowAttributeMetaData holds the file list, writes it to and reads it from
 * XML, and sets the active file either by name or by asking TSruSiaManager for the file that fits
 * a company type and date. TSruSiaManager keeps one instance per storage unit in a static list.
 * Init must run before GetInstance, and it starts a TLoader thread that reads model metadata from
 * the archive into a sorted list and then signals an event that GetFilename waits on. TGetSruCodes
 * supplies callbacks for attribute iteration that add each distinct SRU code into a list the
 * caller passes in.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace SruRowAttributeUnit
{
    [TUnitName("SruRowAttributeUnit")]
    public partial class TSruRowAttributeMetaData : RowAttributeUnit.TCustomRowAttributeMetaData, IDisposable
    {
        /// <summary>
        /// Entries have the form "id=path": the name part is parsed as an integer file id and the
        /// value part is the file path.
        /// </summary>
        internal TStringList FSIAFiles;
        internal string FActiveSIAFile;
        internal int FActiveSIAFileId;
        /// <summary>
        /// Read from and written to XML and copied by AssignSruData; nothing else here changes it.
        /// </summary>
        internal int FLastUsedFileId;
        /// <summary>
        /// Set once in the constructor from the resolved feature service; while false, both
        /// active-file getters report "" and -1.
        /// </summary>
        internal bool FFeatureEnabled;
        protected internal bool Disposed_ = false;

        /// <summary>
        /// Walks the list backwards because DeleteSIAFile removes entries, so indexes not yet
        /// visited stay valid. Any dialog result other than the two handled leaves the missing
        /// entry as it is.
        /// </summary>
        internal void ValidateSIAFiles()
        {
            for (int i = FSIAFiles.Count - 1; i >= 0; i--)
            {
                string Filename = FSIAFiles.get_ValueFromIndex(i);
                if (!SysUtils.FileExists(Filename))
                {
                    switch (ValidateSruSIAFileFormUnit.TValidateSruSIAFileForm.ShowDlg(ref Filename))
                    {
                        case ValidateSruSIAFileFormUnit.TValidateSruSIAFileFormResults.vssffrNewPath:
                            // Keeps the id in the name part and replaces only the path, so rows
                            // that refer to this id stay linked.
                            FSIAFiles.set_ValueFromIndex(i, Filename);
                            break;
                        case ValidateSruSIAFileFormUnit.TValidateSruSIAFileFormResults.vssffrRemoveReference:
                            DeleteSIAFile(i);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Matches only the file-name part of each stored path, ignoring case. For example, entry
        /// "3=dir\Model.sia" and the argument "model.sia" give FActiveSIAFile "model.sia" and
        /// FActiveSIAFileId 3.
        /// </summary>
        internal void SetActiveSIAFile(string SIAFilename)
        {
            for (int i = 0; i < FSIAFiles.Count; i++)
            {
                if (SysUtils.SameText(SysUtils.ExtractFileName(FSIAFiles.get_ValueFromIndex(i)), SIAFilename, TLocaleOptions.loUserLocale))
                {
                    FActiveSIAFile = SysUtils.LowerCase(SIAFilename, TLocaleOptions.loUserLocale);
                    FActiveSIAFileId = SysUtils.StrToInt(FSIAFiles.get_Names(i));
                    return;
                }
            }
            // No entry matched, including an empty argument, so the active file is cleared.
            FActiveSIAFile = "";
            FActiveSIAFileId = -1;
        }

        internal void DeleteSIAFile(int aIndex)
        {
            // The id must be read before Delete, because the index no longer refers to this entry
            // afterwards.
            int num = SysUtils.StrToInt(FSIAFiles.get_Names(aIndex));
            FSIAFiles.Delete(aIndex);
            CustomDataRows.TCustomDataRowManager RowManager = GetRowManager();
            // Without a row manager only the list entry goes, and rows keep their references to
            // the removed id.
            if (RowManager != null)
            {
                // The id is boxed so it can go through the untyped Data argument to
                // RemoveSIAFileCallback; it is freed once iteration returns.
                SimpleObjects.TIntegerObject data = new SimpleObjects.TIntegerObject(num);
                RowManager.IterateAttributes(TSruRowAttribute.Id, new RowAttributeUnit.TIterateAttributeCallback(RemoveSIAFileCallback), data, null);
                data.Free();
            }
        }

        /// <summary>
        /// Asks the owner for the row manager through the Notifier command. param stays null when
        /// no notifier is set, so the result is null then.
        /// </summary>
        internal CustomDataRows.TCustomDataRowManager GetRowManager()
        {
            CustomDataRows.TCustomDataRowManager result;
            object param = null;
            if (Notifier != null)
            {
                Notifier((RowAttributeUnit.IRowAttributeMetaData)this, RowAttributeUnit.TRowAttributeMetaDataCommand.mdcGetRowManager, ref param);
            }
            result = (CustomDataRows.TCustomDataRowManager)param;
            return result;
        }
        /// <summary>
        /// Called for each SRU row attribute during DeleteSIAFile; it removes the boxed file id
        /// from that attribute and returns true every time.
        /// </summary>
        internal bool RemoveSIAFileCallback([In] object aOwner, [In] RowAttributeUnit.IRowAttribute Attribute, [In] object Data)
        {
            bool result = true;
            TSruRowAttribute Attr = (TSruRowAttribute)Attribute.GetInstance();
            Attr.DeleteSIAFile(((SimpleObjects.TIntegerObject)Data).Value);
            return result;
        }
        internal string GetActiveSIAFile()
        {
            string result;
            if (FFeatureEnabled && !string.IsNullOrEmpty(FActiveSIAFile))
                result = FActiveSIAFile;
            else
                result = "";
            return result;

        }

        internal int GetActiveSIAFileId()
        {
            int result;
            if (FFeatureEnabled && FActiveSIAFileId != -1)
                result = FActiveSIAFileId;
            else
                result = -1;
            return result;
        }

        /// <summary>
        /// FActiveSIAFileId starts at -1, which the getters treat as no active file.
        /// FFeatureEnabled stays false when the resolver gives no feature service.
        /// </summary>
        public TSruRowAttributeMetaData() : base(TSruRowAttribute.Id)
        {
            FSIAFiles = new TStringList();
            // Makes CommaText split only at commas, so a path that contains spaces stays one entry
            // when ReadMetaData loads it.
            FSIAFiles.StrictDelimiter = true;
            FActiveSIAFileId = -1;
            ISruRowAttributeFeature localInstance = (ISruRowAttributeFeature)DelphiUnityUnit.TDelphiUnity.GetInstance().Resolve(typeof(ISruRowAttributeFeature));
            if (localInstance != null)
            {
                FFeatureEnabled = localInstance.FeatureEnabled();
            }
        }
        /// <summary>
        /// Guarded by Disposed_ so the list is freed only once.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FSIAFiles.Free();
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Returns the manager's existing metadata for the SRU id. If none exists it creates and
        /// registers one when AutoCreate is true, and returns null when AutoCreate is false.
        /// </summary>
        public static TSruRowAttributeMetaData GetInstance(CustomDataRows.TCustomDataRowManager RowManager, bool AutoCreate = true)
        {
            TSruRowAttributeMetaData result;
            RowAttributeUnit.IRowAttributeMetaData MetaData = RowManager.RowAttributesMetaData.get_MetaData(TSruRowAttribute.Id);
            if (MetaData == null && AutoCreate)
            {
                MetaData = new TSruRowAttributeMetaData();
                RowManager.RowAttributesMetaData.AddMetaData(MetaData);
            }
            if (MetaData != null)
            {
                result = (TSruRowAttributeMetaData)MetaData.GetInstance();
            }
            else
            {
                result = null;
            }
            return result;
        }
        public override void WriteData(AccountRowManagerXml.IXMLAttributeMetaData XMLAttributeMetaData)
        {
            // Writes the stored FActiveSIAFile directly, not the feature-gated value, so the
            // active name is kept in the XML even while the feature is off.
            XMLAttributeMetaData.GetChildNodes().GetNode("SIA").SetNodeValue(FSIAFiles.CommaText);
            XMLAttributeMetaData.GetChildNodes().GetNode("LastId").SetNodeValue(FLastUsedFileId);
            XMLAttributeMetaData.GetChildNodes().GetNode("ActiveSIA").SetNodeValue(FActiveSIAFile);
        }

        /// <summary>
        /// The list must be loaded before SetActiveSIAFile runs, because the active id is looked up
        /// in it. A missing or non-numeric LastId becomes 0.
        /// </summary>
        public void ReadMetaData(AccountRowManagerXml.IXMLAttributeMetaData aMetaData, CustomDataRows.TCustomDataRowManager RowManager)
        {
            FSIAFiles.CommaText = aMetaData.GetChildNodes().GetNode("SIA").GetText();
            FLastUsedFileId = SysUtils.StrToIntDef(aMetaData.GetChildNodes().GetNode("LastId").GetText(), 0);
            SetActiveSIAFile(aMetaData.GetChildNodes().GetNode("ActiveSIA").GetText());
        }
        /// <summary>
        /// Copies the file list and the active and last-used ids; FFeatureEnabled stays as this
        /// instance resolved it.
        /// </summary>
        public void AssignSruData(TSruRowAttributeMetaData Source)
        {
            FSIAFiles.Assign(Source.FSIAFiles);
            FActiveSIAFile = Source.FActiveSIAFile;
            FActiveSIAFileId = Source.FActiveSIAFileId;
            FLastUsedFileId = Source.FLastUsedFileId;
        }
        /// <summary>
        /// Requires TSruSiaManager.Init for this storage unit first, otherwise GetInstance throws.
        /// An empty filename from the manager clears the active file.
        /// </summary>
        public void SetActiveSIAFile(string aCompanyType, TDateTime aFinancialYearEnd, PelviZo.TMEPStorageUnit aStorageUnit)
        {
            SetActiveSIAFile(SruSiaManagerUnit.TSruSiaManager.GetInstance(aStorageUnit).GetFilename(aCompanyType, aFinancialYearEnd));
        }
        [Browsable(false)]
        public string ActiveSIAFile
        {
            get
            {
                string result = GetActiveSIAFile();
                return result;
            }
        }
        [Browsable(false)]
        public int ActiveSIAFileId
        {
            get
            {
                int result = GetActiveSIAFileId();
                return result;
            }
        }
    }
}


namespace SruSiaManagerUnit
{
    [TUnitName("SruSiaManagerUnit")]
    public partial class TSruSiaManager : System.IDisposable
    {
        /// <summary>
        /// Shared by all instances and created on first lookup; it does not own its items, so
        /// removing an entry does not free the manager.
        /// </summary>
        internal static TObjectList FInstances;
        internal TSimpleEvent FEvent;
        /// <summary>
        /// Kept ordered by CompareEvent: by company type, then by date.
        /// </summary>
        internal SortedObjectListUnit.TSortedObjectList FModelDataList;
        internal PelviZo.TMEPStorageUnit FStorageUnit;
        internal string FSIAFileName;
        protected internal bool Disposed_ = false;
        internal void FinishedEvent(object Sender)
        {
            // Drop the event, then signal waiters and free it; GetFilename treats a null FEvent as
            // "loading finished", so it is null before any waiter wakes.
            object obj = FEvent;
            FEvent = null;
            (obj as TSimpleEvent).SetEvent();
            SysUtils.FreeAndNil(ref obj);
        }

        internal partial class TModelData
        {
            public string Filename;
            public int Version;
            public TDateTime Date;
            public string CompanyType;
        }
        /// <summary>
        /// Orders first by case-sensitive company type. Within the same type, two zero dates
        /// compare equal, exactly one zero date gives -1 whichever side holds it, and two real
        /// dates compare by calendar date.
        /// </summary>
        internal int CompareEvent(object Item1, object Item2)
        {
            int result;
            TModelData md1 = (TModelData)Item1;
            TModelData md2 = (TModelData)Item2;
            result = SysUtils.CompareStr(md1.CompanyType, md2.CompanyType);
            if (result == 0)
            {
                if (md1.Date != 0 || md2.Date != 0)
                {
                    if (md1.Date == 0 || md2.Date == 0)
                    {
                        result = -1;
                    }
                    else
                    {
                        result = DateUtils.CompareDate(md1.Date, md2.Date);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Called from the loader thread through GetInstance, so the instance must already be in
        /// FInstances when loading starts.
        /// </summary>
        internal void AddModelData(string aFilename, int aVersion, TDateTime aDate, string aCompanyType)
        {
            TModelData tModelData = new TModelData();
            tModelData.Filename = aFilename;
            tModelData.Version = aVersion;
            tModelData.Date = aDate;
            tModelData.CompanyType = aCompanyType;

            FModelDataList.Add((object)tModelData);
        }

        internal static TSruSiaManager FindInstance(PelviZo.TMEPStorageUnit aStorageUnit)
        {
            TSruSiaManager result = null;
            if (FInstances == null)
            {
                FInstances = new TObjectList();
                FInstances.OwnsObjects = false;
            }
            for (int i = 0; i < FInstances.Count; i++)
            {
                TSruSiaManager instance = (TSruSiaManager)FInstances[i];
                // Instances are matched by equality of the storage unit, so each storage unit has
                // at most one manager.
                if (object.Equals(instance.FStorageUnit, aStorageUnit))
                {
                    result = instance;
                    break;
                }
            }
            return result;
        }
        public TSruSiaManager(PelviZo.TMEPStorageUnit aStorageUnit, string aSIAFileName)
        {
            FStorageUnit = aStorageUnit;
            FSIAFileName = aSIAFileName;
            FEvent = new TSimpleEvent(false);
            FModelDataList = new SortedObjectListUnit.TSortedObjectList(new SortedObjectListUnit.TCompareEvent(CompareEvent));
        }
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FModelDataList.Free();
                // Null once loading has finished; Free does nothing then.
                TObjectHelper.Free(FEvent);
                // Removing itself keeps FindInstance from returning a disposed manager.
                FInstances.Remove(this);
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Calling again with the same file name does nothing; calling with a different name for
        /// the same storage unit throws.
        /// </summary>
        public static void Init(string aSIAFilename, PelviZo.TMEPStorageUnit aStorageUnit)
        {
            TSruSiaManager sruSiaManager = FindInstance(aStorageUnit);
            if (sruSiaManager != null)
            {
                if (sruSiaManager.FSIAFileName != aSIAFilename)
                {
                    throw new Exception("TSruSiaManager.Init: Already initialized.");
                }
            }
            else
            {
                sruSiaManager = new TSruSiaManager(aStorageUnit, aSIAFilename);
                // The manager is registered before the loader starts, because TLoader.AddModelData
                // finds it through GetInstance.
                FInstances.Add(sruSiaManager);
                new TLoader(aSIAFilename, new TNotifyEvent(sruSiaManager.FinishedEvent), aStorageUnit);
            }
        }
        public static TSruSiaManager GetInstance(PelviZo.TMEPStorageUnit aStorageUnit)
        {
            TSruSiaManager result = FindInstance(aStorageUnit);
            if (result == null)
            {
                throw new Exception("TSruSiaManager.GetInstance: Not initialized.");
            }
            return result;
        }
        /// <summary>
        /// Waits up to 5000 ms for loading to finish and ignores any exception from the wait. If
        /// loading is still running after that, or no entry matches, the result is "".
        /// </summary>
        public string GetFilename(string aCompanyType, TDateTime aDate)
        {
            string result = "";
            if (FEvent != null)
            {
                try
                {
                    FEvent.WaitFor(5000);
                }
                catch
                {
                }
            }
            if (FEvent == null)
            {
                // Returns the last entry in sorted order for the company type whose date is 0 or
                // earlier than aDate. For example, with entries dated 2019-12-31 and 2020-12-31
                // and aDate 2021-06-30, the later-sorted 2020 entry is returned because it is
                // checked first.
                for (int aIndex = FModelDataList.Count - 1; aIndex >= 0; aIndex--)
                {
                    TModelData tModelData = (TModelData)FModelDataList[aIndex];
                    if (tModelData.CompanyType == aCompanyType)
                    {
                        if (tModelData.Date == 0 || tModelData.Date < aDate)
                        {
                            result = tModelData.Filename;
                            break;
                        }
                    }
                }
            }
            return result;
        }
        public void Free()
        {
            TObjectHelper.Free((object)this);
        }
    }

    internal partial class TLoader : TThread
    {
        internal TNotifyEvent FFinishedEvent = null;
        internal string FSIAFileName;
        internal PelviZo.TMEPStorageUnit FStorageUnit;
        /// <summary>
        /// Parses the metadata XML and adds an entry only when the version, last-date and
        /// company-type nodes all exist. A version that is not an integer throws, which ends the
        /// whole load in Execute.
        /// </summary>
        internal void AddModelData(string ModelMetadata, string FileName)
        {
            IXMLDocument ModelData = new TXMLDocument((System.ComponentModel.Component)null);
            ModelData.GetXML().Text = ModelMetadata;
            ModelData.SetActive(true);
            IXMLNode Version = ModelData.GetDocumentElement().GetChildNodes().FindNode("version");
            IXMLNode LastDate = ModelData.GetDocumentElement().GetChildNodes().FindNode("last-date");
            IXMLNode CompanyType = ModelData.GetDocumentElement().GetChildNodes().FindNode("company-type");
            if (Version != null && LastDate != null && CompanyType != null)
            {
                TSruSiaManager.GetInstance(FStorageUnit).AddModelData(FileName, SysUtils.StrToInt(Version.GetText()), CYVEVIADateUnit.TCyveviaDate.ISO8601StrToDateTime(LastDate.GetText()), CompanyType.GetText());
            }
        }
        /// <summary>
        /// Any exception stops processing of the remaining files, but the finished callback still
        /// runs afterwards, so GetFilename waiters are released and FEvent is cleared.
        /// </summary>
        protected internal override void Execute()
        {
            try
            {
                TStringList FileNames = new TStringList();
                try
                {
                    StructuredInfoUnit.TStructuredInfoManager.GetInstance(FStorageUnit).GetFileNamesInArchive(FSIAFileName, FileNames);
                    for (int aIndex = 0; aIndex < FileNames.Count; aIndex++)
                    {
                        StructuredInfoUnit.TStructuredInfo model = StructuredInfoUnit.TStructuredInfoManager.GetInstance(FStorageUnit).GetModel(FileNames[aIndex], null, true);
                        AddModelData(model.MetaData, FileNames[aIndex]);
                    }
                }
                finally
                {
                    FileNames.Free();
                }
            }
            catch
            {
            }
            try
            {
                // The sender is always null; FinishedEvent does not use it.
                FFinishedEvent((object)null);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Created suspended so all fields are set before Suspended = false lets Execute start.
        /// </summary>
        public TLoader(string aSIAFilename, TNotifyEvent aFinishedEvent, PelviZo.TMEPStorageUnit aStorageUnit) : base(true)
        {
            FSIAFileName = aSIAFilename;
            FFinishedEvent = aFinishedEvent;
            FStorageUnit = aStorageUnit;
            Suspended = false;
        }
    }
}

namespace SruRowAttributeUnit
{
    internal partial class TGetSruCodes
    {
        internal System.Collections.Generic.List<int> FResult;
        internal int FSIAFileNameId;
        public TGetSruCodes(System.Collections.Generic.List<int> aResult, int aSIAFileNameId)
        {
            FResult = aResult;
            FSIAFileNameId = aSIAFileNameId;
        }
        /// <summary>
        /// Takes the attribute's SRU code for FSIAFileNameId and adds it unless it is -1 or already
        /// present.
        /// </summary>
        public bool GetAllSRU([In] object aOwner, [In] RowAttributeUnit.IRowAttribute Attribute, [In] object Data)
        {
            bool result = true;
            TSruRowAttribute Attr = (TSruRowAttribute)Attribute.GetInstance();
            var SRURow = Attr.FSruData.GetSru(FSIAFileNameId);
            if (SRURow != -1 && !FResult.Contains(SRURow))
            {
                FResult.Add(SRURow);
            }
            return result;
        }
        /// <summary>
        /// Only split attributes of kind sarakAccount count. Their own nested SRU attribute, if
        /// present, supplies the code under the same -1 and duplicate rules as GetAllSRU.
        /// </summary>
        public bool GetAllSplitSRU([In] object aOwner, [In] RowAttributeUnit.IRowAttribute Attribute, [In] object Data)
        {
            bool result = true;
            SplitAccountRowAttributeUnit.TSplitAccountRowAttribute Attr = (SplitAccountRowAttributeUnit.TSplitAccountRowAttribute)Attribute.GetInstance();
            if (Attr.SplitKind == SplitAccountRowAttributeUnit.TSplitAccountRowAttributeKind.sarakAccount)
            {
                int aUNUsedSRU;
                TSruRowAttribute UNUsedSru;
                var UNUsedSruRowAttribute = Attr.RowAttributes.ContainsId(TSruRowAttribute.Id);
                if (UNUsedSruRowAttribute != null)
                {

                    UNUsedSru = (TSruRowAttribute)UNUsedSruRowAttribute.GetInstance();
                    aUNUsedSRU = UNUsedSru.FSruData.GetSru(FSIAFileNameId);
                    if (aUNUsedSRU != -1 && !FResult.Contains(aUNUsedSRU))
                    {
                        FResult.Add(aUNUsedSRU);
                    }
                }
            }
            return result;
        }
        public void Free()
        {
            TObjectHelper.Free((object)this);
        }
    }
}
