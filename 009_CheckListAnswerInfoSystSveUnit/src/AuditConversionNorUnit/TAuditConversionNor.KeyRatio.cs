using Borland.Vcl;
using CustomDataRows;
using KeyRatioRowAttributeUnit;

namespace AuditConversionNorUnit
{
    /// <summary>
    /// What the key ratio conversion works with: the document, the lines of the definition file read from ConvertAI.ztx,
    /// and the rows' terms read from them (row id=term).
    /// </summary>
    public struct TConvertKeyRatioContext
    {
        public AuditStorageUnit.TAuditStorageUnit AuditStorageUnit;
        public TStringList FileInfoList;
        public TStringList RowAndKR_List;
    }

    public partial class TAuditConversionNor
    {
        /// <summary>
        /// Takes from the rows of the balance sheet and the income statement the terms that no longer are key ratio terms
        /// of their row manager (the rows then count in no key ratio).
        /// </summary>
        internal void ConvertKeyRatioCleanUpRows(ref TConvertKeyRatioContext AC)
        {
            CleanUpRows(AC.AuditStorageUnit.BalanceSheetDataRowManager);
            CleanUpRows(AC.AuditStorageUnit.IncomeStatementDataRowManager);
        }

        static void CleanUpRows(TCustomDataRowManager RowManager)
        {
            TKeyRatioRowAttributeMetaData MetaData = TKeyRatioRowAttributeMetaData.GetInstance(RowManager, false);
            for (RowUnit.TRow Row = RowManager.GetNextRow(null); Row != null; Row = RowManager.GetNextRow(Row))
            {
                TKeyRatioRowAttribute Attribute = KeyRatioAttribute(Row, false);
                if (Attribute != null && Attribute.GetTerm() != "" && !HasTerm(MetaData, Attribute.GetTerm()))
                    Attribute.SetValueEx("", false);
            }
        }

        static bool HasTerm(TKeyRatioRowAttributeMetaData MetaData, string Term)
        {
            if (MetaData != null)
                for (int I = 0; I < MetaData.KeyRatioItemsCount; I++)
                    if (MetaData.get_KeyRatioItems(I).Term == Term)
                        return true;
            return false;
        }

        /// <summary>The row's key ratio attribute (with Create one is given to a row that has none; nil for no data row).</summary>
        static TKeyRatioRowAttribute KeyRatioAttribute(RowUnit.TRow Row, bool Create)
        {
            TCustomDataRow DataRow = Row as TCustomDataRow;
            if (DataRow == null)
                return null;
            TKeyRatioRowAttribute Result = DataRow.RowAttributes.ContainsId(TKeyRatioRowAttribute.Id) as TKeyRatioRowAttribute;
            if (Result == null && Create)
            {
                Result = new TKeyRatioRowAttribute(default(AccountRowManagerTypes.TRowAttributeKind));
                DataRow.RowAttributes.Add(Result);
            }
            return Result;
        }

        /// <summary>
        /// Reads the definition file's lines (each "row id;term"; empty lines are skipped) into RowAndKR_List as
        /// "row id=term".
        /// </summary>
        internal void ConvertKeyRatioReadFileInfo(ref TConvertKeyRatioContext AC)
        {
            AC.RowAndKR_List.Clear();
            for (int I = 0; I < AC.FileInfoList.Count; I++)
            {
                string Line = AC.FileInfoList[I].Trim();
                int Sep = Line.IndexOf(';');
                if (Sep <= 0)
                    continue;
                AC.RowAndKR_List.Add(Line.Substring(0, Sep).Trim() + "=" + Line.Substring(Sep + 1).Trim());
            }
        }

        /// <summary>Gives each row from FirstRow on that RowAndKR_List names the term it names there.</summary>
        internal void ConvertKeyRatioApplyToRows(ref TConvertKeyRatioContext AC, RowUnit.TRow FirstRow)
        {
            for (RowUnit.TRow Row = FirstRow; Row != null; Row = Row.GetNextRow())
            {
                TCustomDataRow DataRow = Row as TCustomDataRow;
                if (DataRow == null)
                    continue;
                int Index = AC.RowAndKR_List.IndexOfName(DataRow.Id);
                if (Index >= 0)
                    KeyRatioAttribute(Row, true).SetValueEx(AC.RowAndKR_List.get_ValueFromIndex(Index), false);
            }
        }
    }
}
