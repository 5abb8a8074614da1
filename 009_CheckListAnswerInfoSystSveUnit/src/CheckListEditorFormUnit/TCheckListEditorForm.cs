using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace CheckListEditorFormUnit
{
    /// <summary>
    /// The MASTER user's editor of the open document's checklists (no file holds it; 062's EditCheckListCommand shows it):
    /// each form of the navigation tree whose data has a "checklist" grid with a "question" column (the grid
    /// AuditPrint.TAuditPrintout.NewCheckList makes) is listed by its caption, and the chosen one's questions are edited
    /// in the memo, a line a row. OK writes the lines back: each into its row's question, rows added at the end for more
    /// lines and the last rows deleted for fewer; Cancel keeps nothing.
    /// </summary>
    [TUnitName("CheckListEditorFormUnit")]
    public class TCheckListEditorForm : TForm
    {
        public TListBox CheckListsListBox;
        public TMemo QuestionsMemo;
        public TButton OkButton;
        public TButton CancelButton;
        internal readonly List<TGridMd> FCheckLists = new List<TGridMd>();
        internal readonly List<TStringList> FQuestions = new List<TStringList>();
        internal int FShownIndex = -1;

        public TCheckListEditorForm(Component AOwner)
            : base(AOwner, 0, TCustomForm.__n0be0df517a220723ab663310.None)
        {
            Caption = "Checklistor";
            CheckListsListBox = new TListBox(this);
            CheckListsListBox.Parent = this;
            CheckListsListBox.Align = TAlign.alLeft;
            CheckListsListBox.OnClick = CheckListsListBoxClick;
            QuestionsMemo = new TMemo(this);
            QuestionsMemo.Parent = this;
            QuestionsMemo.Align = TAlign.alClient;
            OkButton = new TButton(this);
            OkButton.Parent = this;
            OkButton.Align = TAlign.alBottom;
            OkButton.Caption = "OK";
            OkButton.ModalResult = TModalResult.mrOk;
            OkButton.Default = true;
            CancelButton = new TButton(this);
            CancelButton.Parent = this;
            CancelButton.Align = TAlign.alBottom;
            CancelButton.Caption = "Avbryt";
            CancelButton.ModalResult = TModalResult.mrCancel;
            CancelButton.Cancel = true;
        }

        /// <summary>Lists the checklist of each form item at or below Item whose form has data, in tree order.</summary>
        internal void AddCheckLists(TMd Item)
        {
            TMvFormItemMd FormItem = Item as TMvFormItemMd;
            if (FormItem != null && FormItem.ModelManager != null)
            {
                TMd Form = FormItem.ModelManager.GetModelWithAddress(FormItem.GetMvAddress());
                TGridMd Grid = Form == null ? null : Form.FindModel(AuditPrint.TAuditPrintout.cCheckList, false) as TGridMd;
                TColMd Questions = Grid == null ? null : Grid.FindModel("question", false) as TColMd;
                if (Questions != null)
                {
                    TStringList Lines = new TStringList();
                    for (int Row = 0; Row < Questions.RowCount(); Row++)
                        Lines.Add(Questions.get_Value(Row).ValueAsString());
                    FCheckLists.Add(Grid);
                    FQuestions.Add(Lines);
                    CheckListsListBox.Items.Add(FormItem.Caption);
                }
            }
            if (Item != null)
                for (int I = 0; I < Item.ModelCount(); I++)
                    AddCheckLists(Item.GetModel(I));
        }

        /// <summary>Keeps the memo's lines as the questions of the checklist shown, and shows the one chosen.</summary>
        public void CheckListsListBoxClick(object Sender)
        {
            if (FShownIndex >= 0)
                FQuestions[FShownIndex].Text = QuestionsMemo.Text;
            FShownIndex = CheckListsListBox.ItemIndex;
            QuestionsMemo.Text = FShownIndex >= 0 ? FQuestions[FShownIndex].Text : "";
        }

        /// <summary>Writes each checklist's lines into its grid's questions, a line a row.</summary>
        internal void WriteCheckLists()
        {
            if (FShownIndex >= 0)
                FQuestions[FShownIndex].Text = QuestionsMemo.Text;
            for (int I = 0; I < FCheckLists.Count; I++)
            {
                TGridMd Grid = FCheckLists[I];
                TStringList Lines = FQuestions[I];
                while (Grid.RowCount() > Lines.Count)
                    Grid.DeleteRow(Grid.RowCount() - 1);
                while (Grid.RowCount() < Lines.Count)
                    Grid.AddRow();
                TColMd Questions = (TColMd)Grid.FindModel("question", false);
                for (int Row = 0; Row < Lines.Count; Row++)
                    ((TStrMd)Questions.get_Value(Row)).Value = Lines[Row];
            }
        }

        /// <summary>Edits the checklists of the open document (nothing when no document is open).</summary>
        public static void ShowDlg()
        {
            AuditStorageUnit.TAuditStorageUnit StorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
            if (StorageUnit == null)
                return;
            TCheckListEditorForm Form = new TCheckListEditorForm(null);
            try
            {
                Form.AddCheckLists(StorageUnit.GetTreeModel(false));
                if (Form.FCheckLists.Count > 0)
                {
                    Form.CheckListsListBox.ItemIndex = 0;
                    Form.CheckListsListBoxClick(Form.CheckListsListBox);
                }
                if (IDelphiFormServiceUnit.TDelphiFormServiceHelper.ShowModal(Form, null) == TModalResult.mrOk)
                    Form.WriteCheckLists();
            }
            finally
            {
                IDelphiFormServiceUnit.TDelphiFormServiceHelper.FreeForm(Form);
            }
        }
    }
}
