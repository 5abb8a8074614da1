using System.Collections.Generic;
using AccountRowManagerTypes;
using Borland.Vcl;

namespace ChooseRowManagerRowsFormUnit
{
    /// <summary>
    /// The dialog that lets the user choose rows of row managers: their rows ("id  caption"), a check box each; on OK the
    /// chosen rows' ids replace the list's.
    /// </summary>
    public partial class TChooseRowManagerRowsForm
    {
        public partial class TOptions
        {
            /// <summary>
            /// Holds references only; Dispose clears the list without freeing the managers.
            /// </summary>
            internal readonly List<CustomDataRows.TCustomDataRowManager> FRowManagers = new List<CustomDataRows.TCustomDataRowManager>();

            public TChooseRowMultiSelection MultiSelection;
            public TChooseRowKindsEx ShowRowKindsEx;
            public TChooseRowKindsEx SelectableRows;
            public bool ShowValues;
            public bool ValidateSelectedStatus;

            public void AddRowManager(CustomDataRows.TCustomDataRowManager RowManager)
            {
                FRowManagers.Add(RowManager);
            }

            public void Dispose()
            {
                FRowManagers.Clear();
            }

            public void Free()
            {
                Dispose();
            }
        }

        public TCheckListBox RowsCheckListBox;
        public TButton OKButton;
        public TButton CancelButton;
        /// <summary>
        /// Runs parallel to the check list box's items: FRowIds[I] is the id of item I.
        /// </summary>
        internal readonly List<string> FRowIds = new List<string>();

        public TChooseRowManagerRowsForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            RowsCheckListBox = new TCheckListBox(this);
            RowsCheckListBox.Parent = this;
            // Client-aligned, so the list fills whatever space the bottom-aligned buttons leave.
            RowsCheckListBox.Align = TAlign.alClient;
            OKButton = new TButton(this);
            OKButton.Parent = this;
            OKButton.Align = TAlign.alBottom;
            OKButton.Caption = "OK";
            // Setting ModalResult closes the modal form with that result, which Execute checks.
            OKButton.ModalResult = TModalResult.mrOk;
            CancelButton = new TButton(this);
            CancelButton.Parent = this;
            CancelButton.Align = TAlign.alBottom;
            CancelButton.Caption = "Avbryt";
            CancelButton.ModalResult = TModalResult.mrCancel;
        }

        /// <summary>Lets the user choose among the options' row managers' rows, those in RowIds checked; true on OK.</summary>
        public static bool Execute(TStringList RowIds, TOptions Options)
        {
            // Made without an owner, so the finally block frees it on every path, including the
            // early false return.
            TChooseRowManagerRowsForm Form = new TChooseRowManagerRowsForm(null);
            try
            {
                foreach (CustomDataRows.TCustomDataRowManager Manager in Options.FRowManagers)
                    for (RowUnit.TRow Row = Manager.GetNextRow(null); Row != null; Row = Manager.GetNextRow(Row))
                    {
                        CustomDataRows.TCustomDataRow DataRow = Row as CustomDataRows.TCustomDataRow;
                        // Rows that are not data rows are left out of both lists, which keeps
                        // their indexes matched.
                        if (DataRow == null)
                            continue;
                        Form.FRowIds.Add(DataRow.Id);
                        int Index = Form.RowsCheckListBox.Items.Add(DataRow.Id + "  " + DataRow.Caption);
                        // An item starts checked when the caller's list already holds its id. If
                        // two managers share an id, both items start checked.
                        Form.RowsCheckListBox.set_Checked(Index, RowIds.IndexOf(DataRow.Id) >= 0);
                    }
                // Any result other than OK returns false before RowIds is touched.
                if (Form.ShowModal() != TModalResult.mrOk)
                    return false;
                // The list is replaced, not merged. Ids that were unchecked drop out, and so do
                // ids of rows the dialog did not show.
                RowIds.Clear();
                // Reads the items back in order, so RowIds ends in the dialog's row order; an id
                // checked on two items is added twice.
                for (int I = 0; I < Form.FRowIds.Count; I++)
                    if (Form.RowsCheckListBox.get_Checked(I))
                        RowIds.Add(Form.FRowIds[I]);
                return true;
            }
            finally
            {
                Form.Free();
            }
        }
    }
}
