using System;
using System.IO;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
using StorageTypes;

namespace SieImportUnit
{
    /// <summary>How an SIE file is imported into a document (the default way only, so far).</summary>
    [TUnitName("SieImportUnit")]
    public enum TSieImportType
    {
        sitDefault
    }

    /// <summary>
    /// Imports an SIE file into a document's accounts database, and takes the SIE file out of a closing-of-books export.
    /// </summary>
    public partial class TSieFileReader
    {
        /// <summary>
        /// Reads the SIE file (any SIE type) and transfers its years, accounts, balances and journal entries into the
        /// document's accounts database; the file's name, check sum and the date are kept in the fundamental data. False,
        /// with the reader's critical errors shown, when the file cannot be imported. Flag is handed on by nothing (what it
        /// switches stands nowhere).
        /// </summary>
        public static bool Import(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, TSieImportType ImportType, string FileName, bool Flag)
        {
            SieReaderUnit.TSieReader Reader = new SieReaderUnit.TSieReader();
            Reader.SieReaderOptions = (SieReaderTypesUnit.TSieReaderOptions)29859487;
            Reader.SieFileName = FileName;
            Reader.ExpectedSieTypes = SieReaderTypesUnit.TSetOfSieTypes.stSie1 | SieReaderTypesUnit.TSetOfSieTypes.stSie2 | SieReaderTypesUnit.TSetOfSieTypes.stSie3 | SieReaderTypesUnit.TSetOfSieTypes.stSie4;
            SieModelUnit.TSieModel Model = new SieModelUnit.TSieModel((System.ComponentModel.Component)null);
            SieReaderMessagesUnit.TSieReaderMessages Messages;
            Reader.Read(ref Model, out Messages);
            if (Messages.ReadingCancelledByUser())
                return false;
            if (Messages.CriticalErrorsCount > 0)
            {
                StringBuilder Text = new StringBuilder("The SIE file " + FileName + " cannot be imported:");
                for (int i = 0; i < Messages.MessageCount; i++)
                    if (Messages.MessageTypeByMessageItemId(i) == (SieReaderMessagesUnit.TSieMessageType)4)
                        Text.Append("\r\n" + Messages.MessageTextByMessageItemId(i));
                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.erInformation, 0, Text.ToString(), "", "");
                return false;
            }
            AccountsManagerInterfaceUnit.IAccountsManager AccountsManager = AuditStorageUnit.AccountsManager;
            AccountsManager.StopObservers();
            try
            {
                for (int i = 0; i < Model.FinancialYearCollection.Count; i++)
                    AMUtilitiesUnit.TAMUtilities.AddFinancialYearIfNotExists(Model.FinancialYearCollection[i].BeginningDate, Model.FinancialYearCollection[i].EndDate, AccountsManager);
                SieToAccountsManagerUnit.TSieToAccountsManager.TTransferOptions Options = new SieToAccountsManagerUnit.TSieToAccountsManager.TTransferOptions();
                Options.Country = SieToAccountsManagerUnit.TSieToAccountsManager.TCountry.cSweden;
                Options.TransferJournalEntries = true;
                Options.UpdateClosingBalances = true;
                SieToAccountsManagerUnit.TSieToAccountsManager.Transfer(Model, AccountsManager, Options);
            }
            finally
            {
                AccountsManager.StartObservers();
            }
            CompDataUnit.TCompData.SetFileImport_FileName(AuditStorageUnit, FileName);
            CompDataUnit.TCompData.SetFileImport_CheckSum(AuditStorageUnit, Cyvevia.Security.Crc32.Crc(FileName));
            CompDataUnit.TCompData.SetFileImport_DateOfFileImport(AuditStorageUnit, Borland.Vcl.Units.SysUtils.Now());
            AuditStorageUnit.AnythingChanged = true;
            return true;
        }

        /// <summary>
        /// A closing-of-books export (a storage file) holds the SIE file it was made with as the data of one of its
        /// entries: the entry whose data is an SIE file (its first tag "#FLAGGA") is written to a temporary file, which
        /// FileName then names (the caller deletes it). False when the export holds none.
        /// </summary>
        public static bool ExtractSieFromClosingOfBooks(ref string FileName)
        {
            IReadManager ReadManager = StorageManagerUnit.TStorageManager.GetReadManager(FileName);
            try
            {
                StorageXmlIndexUnit.IXMLFileType Index;
                ReadManager.CreateEntriesWithClass("", typeof(TStorageReadEntry), new TObjectList(), out Index);
                if (Index == null)
                    return false;
                foreach (System.Xml.XmlNode N in ((System.Xml.XmlNode)Index.GetDOMNode()).SelectNodes("//" + StorageXmlIndexUnit.TXMLFileType.EntryTag))
                {
                    TStorageReadEntry Entry = new TStorageReadEntry(new StorageXmlIndexUnit.TXMLEntryType(N, Index as TXMLNode, null), ReadManager.GetMetaData());
                    TMemoryStream Data = new TMemoryStream();
                    try
                    {
                        if (!ReadManager.ReadEntryData(Entry, Data))
                            continue;
                        byte[] Bytes = Data.Memory;
                        string Start = Encoding.ASCII.GetString(Bytes, 0, Math.Min(Bytes.Length, 64)).TrimStart('\uFEFF', ' ', '\t', '\r', '\n');
                        if (!Start.StartsWith("#FLAGGA", StringComparison.OrdinalIgnoreCase))
                            continue;
                        string TempFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".00A");
                        File.WriteAllBytes(TempFile, Bytes);
                        FileName = TempFile;
                        return true;
                    }
                    finally
                    {
                        Data.Free();
                    }
                }
                return false;
            }
            finally
            {
                ReadManager.Close();
            }
        }
    }
}
