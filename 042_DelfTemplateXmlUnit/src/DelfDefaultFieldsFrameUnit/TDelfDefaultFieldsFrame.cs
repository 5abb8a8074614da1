/*
 * Shows a list of default field values in a two-column grid and lets the user add, edit or delete
 * entries. The frame keeps no copy of the data: each method fills a fresh list through
 * OnGetDefaultFields, changes it, hands it back through OnSetDefaultFields, frees it and then
 * rebuilds the grid. Both handlers must be assigned before any of these methods runs, because they
 * are invoked without a check. Grid row 0 is a header, so grid row N shows list entry N-1, and the
 * edit and delete paths rely on that mapping.
 */
#pragma warning disable 109
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Expando;
using System.Security.Permissions;
using System.Windows.Forms;
namespace DelfDefaultFieldsFrameUnit
{
    [TUnitName("DelfDefaultFieldsFrameUnit")]
    public class TDelfDefaultFieldsFrame : TFrame
    {
        /// <summary>
        /// Column 0 holds the field's address as a debug string and column 1 holds its value. Row 0
        /// is the header row.
        /// </summary>
        public TStringGrid DefaultFieldsStringGrid;
        /// <summary>
        /// Writes both cells of one grid row. Every grid update in this frame goes through here.
        /// </summary>
        private static void SetRow([In] TDelfDefaultFieldsFrame Self, int Row, string Description, string Value)
        {
            Self.DefaultFieldsStringGrid.set_Cells(0, Row, Description);
            Self.DefaultFieldsStringGrid.set_Cells(1, Row, Value);
        }
        /// <summary>
        /// A double-click edits whatever row is currently selected, under the same bounds check as
        /// EditField.
        /// </summary>
        public void DefaultFieldsStringGridDblClick(object Sender)
        {
            EditField();
        }
        /// <summary>
        /// Rebuilds the whole grid from what the get handler reports now. The temporary list is
        /// freed in the finally block even if the handler throws.
        /// </summary>
        public void FillDefaultFieldsList()
        {
            int I = 0;
            global::DelfDefaultFieldValueUnit.TDelfDefaultFieldValue DefaultFieldValue = default(global::DelfDefaultFieldValueUnit.TDelfDefaultFieldValue);
            global::DelfDefaultFieldValueUnit.TDelfDefaultFieldValueList DefaultFieldValueList = null;
            DefaultFieldValueList = new global::DelfDefaultFieldValueUnit.TDelfDefaultFieldValueList();
            try
            {
                this.get_OnGetDefaultFields().Invoke(DefaultFieldValueList);
                // At least two rows are kept so there is always a row below the header. With 0
                // fields this gives 2 rows; with 3 fields it gives 4 rows.
                this.DefaultFieldsStringGrid.RowCount = Borland.Vcl.Units.Math.Max(2, DefaultFieldValueList.Count + 1);
                SetRow(this, 0, "Field", "Value");
                // Blanks row 1 so an empty list leaves no stale entry from an earlier fill. When
                // the list is not empty, the loop overwrites this row.
                SetRow(this, 1, "", "");
                int FOR_LIMIT1 = DefaultFieldValueList.Count - 1;
                for (I = 0; I <= FOR_LIMIT1; I++)
                {
                    DefaultFieldValue = DefaultFieldValueList[I];
                    // Shifted by one for the header: list index 0 lands in grid row 1.
                    SetRow(this, I + 1, DefaultFieldValue.Address.GetAsDebugString(), DefaultFieldValue.Value);
                }
            }
            finally
            {
                DefaultFieldValueList.Free();
            }
        }
        /// <summary>
        /// On cancel the passed value is freed here. On OK it is appended to a freshly fetched
        /// list, and the whole list goes to the set handler.
        /// </summary>
        public void AddField(global::DelfDefaultFieldValueUnit.TDelfDefaultFieldValue NewDefaultFieldValue)
        {
            if (SelectDefaultFieldFormUnit.TSelectDefaultFieldForm.Execute(ref NewDefaultFieldValue))
            {
                global::DelfDefaultFieldValueUnit.TDelfDefaultFieldValueList DefaultFieldValueList = null;
                DefaultFieldValueList = new global::DelfDefaultFieldValueUnit.TDelfDefaultFieldValueList();
                try
                {
                    this.get_OnGetDefaultFields().Invoke(DefaultFieldValueList);
                    // Appended at the end, so after the refill the new entry shows in the last
                    // grid row.
                    DefaultFieldValueList.Add(NewDefaultFieldValue);
                    this.get_OnSetDefaultFields().Invoke(DefaultFieldValueList);
                }
                finally
                {
                    DefaultFieldValueList.Free();
                }
                // Runs after the temporary list is freed, so the grid shows what the get handler
                // reports after the update.
                FillDefaultFieldsList();
            }
            else
                NewDefaultFieldValue.Free();
        }
        public void EditField()
        {
            global::DelfDefaultFieldValueUnit.TDelfDefaultFieldValue DefaultFieldValue = default(global::DelfDefaultFieldValueUnit.TDelfDefaultFieldValue);
            global::DelfDefaultFieldValueUnit.TDelfDefaultFieldValueList DefaultFieldValueList = null;
            DefaultFieldValueList = new global::DelfDefaultFieldValueUnit.TDelfDefaultFieldValueList();
            try
            {
                this.get_OnGetDefaultFields().Invoke(DefaultFieldValueList);
                // Accepts only rows that map to a list entry. With an empty list the placeholder
                // row fails the check (Row 1, Count 0), so nothing opens.
                if (this.DefaultFieldsStringGrid.Row > 0 && this.DefaultFieldsStringGrid.Row <= DefaultFieldValueList.Count)
                {
                    // The dialog writes its Address and Value onto this entry, which is still in
                    // the list, so the list passed to the set handler carries the edit.
                    DefaultFieldValue = DefaultFieldValueList[this.DefaultFieldsStringGrid.Row - 1];
                    if (SelectDefaultFieldFormUnit.TSelectDefaultFieldForm.Execute(ref DefaultFieldValue))
                    {
                        this.get_OnSetDefaultFields().Invoke(DefaultFieldValueList);
                        FillDefaultFieldsList();
                    }
                }
            }
            finally
            {
                DefaultFieldValueList.Free();
            }
        }
        public void DeleteField()
        {
            global::DelfDefaultFieldValueUnit.TDelfDefaultFieldValue DefaultFieldValue = default(global::DelfDefaultFieldValueUnit.TDelfDefaultFieldValue);
            global::DelfDefaultFieldValueUnit.TDelfDefaultFieldValueList DefaultFieldValueList = null;
            DefaultFieldValueList = new global::DelfDefaultFieldValueUnit.TDelfDefaultFieldValueList();
            try
            {
                this.get_OnGetDefaultFields().Invoke(DefaultFieldValueList);
                if (this.DefaultFieldsStringGrid.Row > 0 && this.DefaultFieldsStringGrid.Row <= DefaultFieldValueList.Count)
                {
                    DefaultFieldValue = DefaultFieldValueList[this.DefaultFieldsStringGrid.Row - 1];
                    // Only a Yes answer deletes. Any other result leaves the list and the grid
                    // unchanged.
                    if (Dialogs.MessageDlg(SysUtils.Format("Do you want to remove the default field \"%s\"?", new object[] { DefaultFieldValue.Address.GetAsDebugString() }), TMsgDlgType.mtConfirmation, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, 0) == (int)TModalResult.mrYes)
                    {
                        // Uses the same Row - 1 index that picked the entry named in the prompt.
                        DefaultFieldValueList.Delete(this.DefaultFieldsStringGrid.Row - 1);
                        this.get_OnSetDefaultFields().Invoke(DefaultFieldValueList);
                        FillDefaultFieldsList();
                    }
                }
            }
            finally
            {
                DefaultFieldValueList.Free();
            }
        }
        /// <summary>
        /// Holds a single handler, not a chain. Its accessors are synchronized, so they lock on the
        /// frame instance.
        /// </summary>
        internal global::DelfDefaultFieldsFrameUnit.TGetDefaultFieldsEvent FOnGetDefaultFields;
        [MethodImpl(MethodImplOptions.Synchronized)]
        public global::DelfDefaultFieldsFrameUnit.TGetDefaultFieldsEvent get_OnGetDefaultFields()
        {
            return FOnGetDefaultFields;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetDefaultFields(global::DelfDefaultFieldsFrameUnit.TGetDefaultFieldsEvent Value)
        {
            FOnGetDefaultFields = Value;
        }
        /// <summary>
        /// Adding a handler replaces the previous one instead of chaining it, and removing the
        /// current handler clears it.
        /// </summary>
        [Browsable(false)]
        public event global::DelfDefaultFieldsFrameUnit.TGetDefaultFieldsEvent OnGetDefaultFields
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnGetDefaultFields(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // A handler that is not the current one leaves the stored handler unchanged.
                if (FOnGetDefaultFields == value)
                    set_OnGetDefaultFields(null);
            }
        }
        /// <summary>
        /// Holds the single handler that receives the changed list after every add, edit or delete.
        /// </summary>
        internal global::DelfDefaultFieldsFrameUnit.TSetDefaultFieldsEvent FOnSetDefaultFields;
        [MethodImpl(MethodImplOptions.Synchronized)]
        public global::DelfDefaultFieldsFrameUnit.TSetDefaultFieldsEvent get_OnSetDefaultFields()
        {
            return FOnSetDefaultFields;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSetDefaultFields(global::DelfDefaultFieldsFrameUnit.TSetDefaultFieldsEvent Value)
        {
            FOnSetDefaultFields = Value;
        }
        [Browsable(false)]
        public event global::DelfDefaultFieldsFrameUnit.TSetDefaultFieldsEvent OnSetDefaultFields
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnSetDefaultFields(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (FOnSetDefaultFields == value)
                    set_OnSetDefaultFields(null);
            }
        }
        /// <summary>
        /// Forces the unit's class constructor to run before this type is used, so unit-level setup
        /// happens first.
        /// </summary>
        static TDelfDefaultFieldsFrame()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DelfDefaultFieldsFrameUnit.Units.DelfDefaultFieldsFrameUnit).TypeHandle);
        }
        /// <summary>
        /// Passes the owner to TFrame unchanged; all the data comes from the two handlers.
        /// </summary>
        public TDelfDefaultFieldsFrame(Component AOwner)
            : base(AOwner)
        {
        }
    }
}
