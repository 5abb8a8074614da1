using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using DataModelTypes;

namespace ReRowManagerDocumentUnit
{
    /// <summary>
    /// The view of the document's account row managers (TReRowManagerModel; the audit manager's CreateView makes it): a
    /// combo box picks the income statement or the balance sheet (its index kept in the model's
    /// LastSelectRowManagerComboBoxIndex) and the list shows that row manager's rows (id, caption), none where the
    /// document has no such row manager.
    /// </summary>
    [TUnitName("ReRowManagerDocumentUnit")]
    public class TReRowManagerView : TFrame, IMEPView
    {
        public TComboBox RowManagerComboBox;
        public TListView ListView;
        internal TReRowManagerModel FModel;
        internal IInterfaceList FViewObserverList;

        public TReRowManagerView(Component AOwner) : base(AOwner)
        {
            FViewObserverList = new TInterfaceList();
            RowManagerComboBox = new TComboBox(this);
            RowManagerComboBox.Parent = this;
            RowManagerComboBox.Align = TAlign.alTop;
            RowManagerComboBox.Style = TComboBoxStyle.csDropDownList;
            RowManagerComboBox.Items.Add("Resultaträkning");
            RowManagerComboBox.Items.Add("Balansräkning");
            RowManagerComboBox.OnChange = RowManagerComboBoxChange;
            ListView = new TListView(this);
            ListView.Parent = this;
            ListView.Align = TAlign.alClient;
            ListView.Columns.Add();
            ListView.Columns.Add();
        }

        void RowManagerComboBoxChange(object Sender)
        {
            FModel.LastSelectRowManagerComboBoxIndex = RowManagerComboBox.ItemIndex;
            ShowRows();
        }

        /// <summary>Fills the list with the rows of the row manager the combo box picks.</summary>
        void ShowRows()
        {
            AuditStorageUnit.TAuditStorageUnit Document = (AuditStorageUnit.TAuditStorageUnit)((AuditManagerUnit.TAuditManager)FModel.ModelManager).StorageUnit.Owner;
            AccountRows.TDataRowManager RowManager = RowManagerComboBox.ItemIndex == 0 ? Document.IncomeStatementDataRowManager : Document.BalanceSheetDataRowManager;
            ListView.Items.Clear();
            for (RowUnit.TRow Row = RowManager == null ? null : RowManager.GetNextRow(null); Row != null; Row = RowManager.GetNextRow(Row))
            {
                CustomDataRows.TCustomDataRow DataRow = Row as CustomDataRows.TCustomDataRow;
                if (DataRow == null)
                    continue;
                TListItem Item = ListView.Items.Add();
                Item.Caption = DataRow.Id;
                Item.SubItems.Add(DataRow.Caption);
            }
        }

        void IMEPView.SetModel(object aModel, object aOptions)
        {
            FModel = (TReRowManagerModel)aModel;
        }

        object IMEPView.GetModel()
        {
            return FModel;
        }

        object IMEPView.GetInstance()
        {
            return this;
        }

        /// <summary>Hands back the frame itself as the reference to free.</summary>
        public void FreeInterface(out object ObjectReference)
        {
            ObjectReference = this;
        }

        void IMEPView.Embed(TWinControl Container)
        {
            CYVEVIAViewUnit.TMEPView.Embed(this, Container);
        }

        void IMEPView.Disembed()
        {
            CYVEVIAViewUnit.TMEPView.Disembed(this);
        }

        /// <summary>Picks the row manager the model last picked and shows its rows.</summary>
        void IMEPView.ViewOpen()
        {
            RowManagerComboBox.ItemIndex = FModel.LastSelectRowManagerComboBoxIndex;
            ShowRows();
        }

        void IMEPView.ViewClose(TViewResult aViewResult)
        {
        }

        /// <summary>The pick is kept in the model when it is made: nothing more is written back.</summary>
        void IMEPView.SaveDataToModel()
        {
        }

        void IMEPView.AddObserver(IMEPViewObserver Observer)
        {
            FViewObserverList.Add(Observer);
        }

        void IMEPView.RemoveObserver(IMEPViewObserver Observer)
        {
            FViewObserverList.Remove(Observer);
        }
    }
}
