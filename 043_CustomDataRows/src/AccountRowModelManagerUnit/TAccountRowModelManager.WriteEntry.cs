using Borland.Vcl;
using StorageTypes;
using StorageXmlIndexUnit;

namespace AccountRowModelManagerUnit
{
    /// <summary>
    /// The account row managers written into the document's storage file, as TAccountRowModelManagerReadEntry reads them
    /// back: an entry without data whose children are the account row managers (TDataRowManager.TWriteEntry).
    /// </summary>
    public partial class TAccountRowModelManager : IStorageWriteEntry
    {
        public string GetDescription()
        {
            return "Account rows";
        }

        public string GetEntryType()
        {
            return TAccountRowModelManagerReadEntry.EntryType;
        }

        public bool OkToWrite()
        {
            return true;
        }

        public void WriteChildren(IWriteManager aWriteManager, IXMLEntryType aParentEntry, TWriteSettings aSettings)
        {
            for (int I = 0; I < ModelsCount; I++)
            {
                AccountRows.TDataRowManager RowManager = get_RowManagers(I) as AccountRows.TDataRowManager;
                if (RowManager != null)
                    aWriteManager.WriteEntry(new AccountRows.TDataRowManager.TWriteEntry(RowManager), aParentEntry);
            }
        }

        public TStream WriteFirst(TWriteSettings aSettings)
        {
            return null;
        }

        public TStream WriteNext(TWriteSettings aSettings)
        {
            return null;
        }

        public void WriteToIndex(IXMLNode aNode, TWriteSettings aSettings)
        {
        }
    }
}
