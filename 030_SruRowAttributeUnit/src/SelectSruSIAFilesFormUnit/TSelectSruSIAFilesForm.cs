/*
 * Lets the user edit a list of SIA file references held as "Id=FileName" pairs, shown in a
 * two-column grid with a header row. ShowDlg builds the form, Init fills the grid from the list,
 * and the form is shown modally. Only on OK does GetData rebuild the list, and the form is freed
 * either way. New rows start with an empty Id, and GetData numbers them from the caller's
 * LastIdUsed counter.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.ComponentModel;
using Borland.Vcl.Units;

namespace SelectSruSIAFilesFormUnit
{
	[TUnitNameAttribute("SelectSruSIAFilesFormUnit")]
	public partial class TSelectSruSIAFilesForm : TForm
	{
		public TStringGrid StringGrid;
		public TButton AddButton;
		public TButton DeleteButton;
		public TButton Ok;
		public TButton CancelButton;
		public TOpenDialog OpenDialog;
		public void AddButtonClick(Object Sender)
		{
			String FileName;
			int I;
			if (OpenDialog.Execute())
			{
				FileName = SysUtils.ExtractFileName(OpenDialog.FileName);
				// Starts at 1 to skip the header row.
				for (I = 1; I <= this.StringGrid.RowCount - 1; I += 1)
				{
					// Compares only the name part, ignoring case. So the same file name in another
					// folder counts as a duplicate and is rejected.
					if (SysUtils.AnsiSameText(FileName, SysUtils.ExtractFileName(this.StringGrid.get_Cells(1, I))))
					{
						Dialogs.ShowMessage("Filename \"" + FileName + "\" already exists.");
						return ;
					}
				} /* for */
				// The new row's Id cell stays empty, so GetData gives it a fresh id later.
				this.StringGrid.RowCount = this.StringGrid.RowCount + 1;
				this.StringGrid.set_Cells(1, this.StringGrid.RowCount - 1, OpenDialog.FileName);
			}
		}
		public void DeleteButtonClick(Object Sender)
		{
			int I;
			// Row 0 is the header, so nothing is removed unless a data row is selected and the
			// user answers Yes.
			if ((this.StringGrid.Row > 0) && Dialogs.MessageDlg("Do you want to remove \"" + SysUtils.ExtractFileName(this.StringGrid.get_Cells(1, this.StringGrid.Row)) + "\"?", TMsgDlgType.mtConfirmation, (TMsgDlgButtons)((1 << (int)TMsgDlgButton.mbYes) | (1 << (int)TMsgDlgButton.mbNo)), 0) == Controls.mrYes)
			{
				// Shifts every row below the selected one up by one, overwriting it.
				for (I = this.StringGrid.Row; I <= this.StringGrid.RowCount - 2; I += 1)
				{
					this.StringGrid.get_Rows(I).Assign(this.StringGrid.get_Rows(I + 1));
				}
				// Clears the now-duplicated last row before dropping it from the count.
				this.StringGrid.get_Rows(this.StringGrid.RowCount - 1).Clear();
				this.StringGrid.RowCount = this.StringGrid.RowCount - 1;
			}
		}
		internal void Init(TStringList aSIAFiles)
		{
			int I;
			// One header row plus one row per list entry.
			this.StringGrid.RowCount = aSIAFiles.Count + 1;
			this.StringGrid.set_Cells(0, 0, "Id");
			this.StringGrid.set_Cells(1, 0, "FileName");
			for (I = 1; I <= this.StringGrid.RowCount - 1; I += 1)
			{
				this.StringGrid.set_Cells(0, I, aSIAFiles.get_Names(I - 1));
				this.StringGrid.set_Cells(1, I, aSIAFiles.get_ValueFromIndex(I - 1));
			}
		}
		internal void GetData(TStringList aSIAFiles, ref int LastIdUsed)
		{
			int Id;
			int I;
			string FileName;
			aSIAFiles.Clear();
			for (I = 1; I <= this.StringGrid.RowCount - 1; I += 1)
			{
				// An empty or non-numeric Id cell becomes 0 and is treated as a new file.
				Id = SysUtils.StrToIntDef(this.StringGrid.get_Cells(0, I), 0);
				FileName = this.StringGrid.get_Cells(1, I);
				if (Id == 0)
				{
					// Pre-increment: with LastIdUsed = 4, two new rows get ids 5 and 6, and
					// LastIdUsed ends at 6.
					Id = ++LastIdUsed;
				}
				aSIAFiles.set_Values(SysUtils.IntToStr(Id), FileName);
			}
		}
		public static bool ShowDlg(TStringList aSIAFiles, ref int LastIdUsed)
		{
			TSelectSruSIAFilesForm SelectSruSIAFilesForm;
			bool Results;
			SelectSruSIAFilesForm = new TSelectSruSIAFilesForm(null);
			try
			{
				SelectSruSIAFilesForm.Init(aSIAFiles);
				Results = SelectSruSIAFilesForm.ShowModal() == Controls.mrOk;
				if (Results)
				{
					SelectSruSIAFilesForm.GetData(aSIAFiles, ref LastIdUsed);
				}
			}
			finally
			{
				SelectSruSIAFilesForm.Free();
			}
			return Results;
		}
		public TSelectSruSIAFilesForm(System.ComponentModel.Component AOwner) : base(AOwner) {}
	}
}
