/*
 * A modal dialog asks what to do about one SIA file reference: keep it, point it at a file of the
 * same name in another folder, or remove it. Init fills format placeholders in the captions from
 * the file's name and path and primes the folder picker. ShowDlg returns the chosen action and,
 * for a new folder, rewrites FileName. Cancelling or choosing nothing returns keep-reference.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.ComponentModel;
using Borland.Vcl.Units;

namespace ValidateSruSIAFileFormUnit
{
	[TUnitNameAttribute("ValidateSruSIAFileFormUnit")]
	public partial class TValidateSruSIAFileForm : TForm
	{
		public TLabel HeaderLabel;
		public TRadioButton FolderRadioButton;
		public TRadioButton RemoveRadioButton;
		public TEdit FolderEdit;
		public TRadioButton KeepRadioButton;
		public TButton OkButton;
		public TButton CancelButton;
		public TSpeedButton FolderSpeedButton;
		public TOpenDialog OpenDialog;
		public void FolderSpeedButtonClick(Object Sender)
		{
			if (OpenDialog.Execute())
			{
				// Only the folder of the picked file is kept, and the file name stays the original
				// one.
				FolderEdit.Text = SysUtils.ExtractFilePath(OpenDialog.FileName);
			}
		}
		internal void Init(String FileName)
		{
			// The captions are format strings set on the form. The header gets the name and the
			// folder, and the folder option gets the name.
			HeaderLabel.Caption = SysUtils.Format(HeaderLabel.Caption, new Object[] {SysUtils.ExtractFileName(FileName), SysUtils.ExtractFilePath(FileName)});
			FolderRadioButton.Caption = SysUtils.Format(FolderRadioButton.Caption, new Object[] {SysUtils.ExtractFileName(FileName)});
			FolderEdit.Text = SysUtils.ExtractFilePath(FileName);
			OpenDialog.FileName = SysUtils.ExtractFileName(FileName);
			OpenDialog.InitialDir = SysUtils.ExtractFilePath(FileName);
		}
		public static TValidateSruSIAFileFormResults ShowDlg(ref String FileName)
		{
			TValidateSruSIAFileForm ValidateSruSIAFileForm;
			// Returned when the dialog is cancelled or no option is checked.
			TValidateSruSIAFileFormResults Results = TValidateSruSIAFileFormResults.vssffrKeepReference;

			ValidateSruSIAFileForm = new TValidateSruSIAFileForm(null);
			try
			{
				ValidateSruSIAFileForm.Init(FileName);
				if (ValidateSruSIAFileForm.ShowModal() == Controls.mrOk)
				{
					if (ValidateSruSIAFileForm.KeepRadioButton.Checked)
					{
						Results = TValidateSruSIAFileFormResults.vssffrKeepReference;
					}
					else if (ValidateSruSIAFileForm.FolderRadioButton.Checked)
					{
						Results = TValidateSruSIAFileFormResults.vssffrNewPath;
						// Joins the folder text directly to the name. For example, "D:\Data\" and
						// "C:\Old\a.sia" give "D:\Data\a.sia". ExtractFilePath results end with a
						// delimiter, so this works for folders set by Init or the picker.
						FileName = ValidateSruSIAFileForm.FolderEdit.Text + SysUtils.ExtractFileName(FileName);
					}
					else if (ValidateSruSIAFileForm.RemoveRadioButton.Checked)
					{
						Results = TValidateSruSIAFileFormResults.vssffrRemoveReference;
					}
				}
			}
			finally
			{
				// Freed whether or not ShowModal or Init raised.
				ValidateSruSIAFileForm.Free();
			}
			return Results;
		}
		public TValidateSruSIAFileForm(System.ComponentModel.Component AOwner) : base(AOwner) {}
	}
}
