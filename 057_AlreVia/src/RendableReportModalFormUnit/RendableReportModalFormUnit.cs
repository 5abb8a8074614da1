/*
 * Shows a rendable report in a modal preview window and prints PDF files through a resolved
 * service. Execute creates the form, formats its caption, hands it the report model and view
 * options, shows it modally and frees it afterwards. FormCreate restores the stored window size
 * and maximized state, FormShow passes the model and options to the view manager, and FormDestroy
 * saves the size and state again. Export, print and key handlers cast the view manager's current
 * view instance to TRendableReportDataView and delegate to it. TPdfPrintout forwards printing to
 * whatever IPrintOutPdf implementation the container resolves.
 */
namespace RendableReportModalFormUnit
{
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using DataModelTypes;
using IDelphiFormServiceUnit;
using RendableReportDataModelUnit;
using RendableReportDataViewUnit;
using ValsaRen;
using ReportGeneratorStrings;
using HelpSystemUnit;
using CyveviaSettingsGroupUnit;

	[TUnitNameAttribute("RendableReportModalFormUnit")]
	public partial class TRendableReportModalForm : TForm {
		/// <summary>
		/// Hosts the report view; every button, menu and key handler reaches the view through
		/// View.GetInstance on this manager.
		/// </summary>
		public ValsaRen.TMEPViewManager CYVEVIAViewManager;
		
		public Borland.Vcl.TPanel StatusPanel;
		
		public Borland.Vcl.TPanel BtnPanel;
		public Borland.Vcl.TBitBtn HelpButton;
		public Borland.Vcl.TBitBtn CloseButton;
		public Borland.Vcl.TBitBtn ExportButton;
		public Borland.Vcl.TBitBtn PrintButton;
		public Borland.Vcl.TBitBtn PrintPopupMenuBitBtn;
		public Borland.Vcl.TPopupMenu PrintPopupMenu;
		public Borland.Vcl.TMenuItem All1;
		public Borland.Vcl.TMenuItem Currentpage1;
		/// <summary>
		/// Set by Execute before the form is shown, because FormShow hands both to the view
		/// manager.
		/// </summary>
		internal TRendableReportDataModel FRendableReportModel;
		internal TRendableReportDataView.TOptions FOptions;
		/// <summary>
		/// Hold the last size and maximized flag read or written; ReadSettings loads -1 for width
		/// and height when nothing was saved.
		/// </summary>
		internal int FFormWidth;
		internal int FFormHeight;
		internal bool FFormIsMaximized;

		public void FormShow(object Sender) {
			CYVEVIAViewManager.ShowView(this.FRendableReportModel, this.FOptions);
		}

		public void ExportButtonClick(object Sender) {
			TRendableReportDataView iRendableReportView;
			
			iRendableReportView = (TRendableReportDataView)CYVEVIAViewManager.View.GetInstance();
			
			iRendableReportView.StartExport();
		}

		public void PrintButtonClick(object Sender) {
			TRendableReportDataView iRendableReportView;
			
			iRendableReportView = (TRendableReportDataView)CYVEVIAViewManager.View.GetInstance();
			
			iRendableReportView.StartPrintOut();
		}

		public void HelpButtonClick(object Sender) {
			THelpSystem.ShowHelp("PsReportPreview");
		}

		public void PrintPopupMenuBitBtnClick(object Sender) {
			TPoint iP;
			
			// The button's bottom-left corner is converted to screen coordinates, so the menu
			// opens directly beneath the button.
			iP = PrintPopupMenuBitBtn.ClientToScreen(Types.Point(0, PrintPopupMenuBitBtn.Height) /* TPoint */);
			this.PrintPopupMenu.Popup(iP.X, iP.Y);
		}

		public void Currentpage1Click(object Sender) {
			TRendableReportDataView iRendableReportView;
			
			iRendableReportView = (TRendableReportDataView)CYVEVIAViewManager.View.GetInstance();
			
			iRendableReportView.StartPrintCurrentOut();
		}

		public void WriteSettings() {
			ICyveviaSettingsGroup iSettings;
			
			FFormWidth = this.Width;
			FFormHeight = this.Height;
			FFormIsMaximized = this.WindowState == TWindowState.wsMaximized;
			
			iSettings = new TCyveviaSettingsGroup("rrPreview", "rrPreviewGroupIdent") /* instance of ICyveviaSettingsGroup */;
			// EndUpdate sits in the finally block so the update is closed even if one of the
			// writes throws.
			iSettings.BeginUpdate();
			try {
				iSettings.WriteInteger("rrFormWidth", FFormWidth);
				iSettings.WriteInteger("rrFormHeight", FFormHeight);
				
				iSettings.WriteBool("rrFormIsMaximized", FFormIsMaximized);
			} finally {iSettings.EndUpdate();}
		}

		public void ReadSettings() {
			bool IsNotLesser = true;
			ICyveviaSettingsGroup iSettings;
			
			iSettings = new TCyveviaSettingsGroup("rrPreview", "rrPreviewGroupIdent") /* instance of ICyveviaSettingsGroup */;
			FFormWidth = iSettings.ReadInteger("rrFormWidth", -1);
			FFormHeight = iSettings.ReadInteger("rrFormHeight", -1);
			FFormIsMaximized = iSettings.ReadBool("rrFormIsMaximized", false);
			
			// Falls back when the saved size does not fit the monitor or was never stored. For
			// example, a saved width of 1900 on a 1600-wide monitor gives a width of 1530 and a
			// height of the monitor height minus 40.
			if ((this.Monitor.Height < FFormHeight || this.Monitor.Width < FFormWidth) ||(FFormHeight < 0) || FFormWidth < 0) {
				// If there isen't space for window with previous remembered size
				// or default values are found which means that no values has been
				// saved then set the size to the default values.
				this.Width = this.Monitor.Width - 70;
				this.Height = this.Monitor.Height - 40;
				// IsNotLesser is always true, so this simply tests the saved maximized flag; both
				// branches apply it the same way.
				if (FFormIsMaximized == IsNotLesser) {
					this.WindowState = TWindowState.wsMaximized;
				} else {
					this.WindowState = TWindowState.wsNormal;
				}
			} else 
			{
				this.Width = FFormWidth;
				this.Height = FFormHeight;
				
				if (FFormIsMaximized == IsNotLesser) {
					this.WindowState = TWindowState.wsMaximized;
				} else {
					this.WindowState = TWindowState.wsNormal;
				}
				
			}
		}

		public void FormDestroy(object Sender) {
			WriteSettings();
		}

		public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift) {
			TRendableReportDataView iRendableReportView;
			
			iRendableReportView = (TRendableReportDataView)(CYVEVIAViewManager.View.GetInstance());
			// The null check skips key forwarding when no view instance exists.
			if (iRendableReportView != null) iRendableReportView.CollectKeyDown(Sender, ref Key, Shift);
		}

		public void FormCreate(object Sender) {
			ReadSettings();
		}

		[MessageMethod(Borland.Vcl.Units.Controls.CM_DIALOGKEY)]
		public virtual void DialogKey(ref TWMKey Msg) {
			// Codes from VK_LEFT to VK_DOWN are kept from the inherited dialog-key handling, so
			// arrow keys are not consumed as focus navigation and can reach the form's key
			// handler.
			if (Msg.CharCode < Borland.Vcl.Units.Windows.VK_LEFT || Msg.CharCode > Borland.Vcl.Units.Windows.VK_DOWN) CMDialogKey(ref Msg);
		}

		public static void Execute(TRendableReportDataModel RendableReportModel, TRendableReportDataView.TOptions aOptions)
		{
			TRendableReportModalForm iRRMForm = new TRendableReportModalForm(null);
			try {
				// The caption is the resource format string with the report name filled in.
				iRRMForm.Caption = Borland.Vcl.Units.SysUtils.Format(Borland.Delphi.Units.System.GetString(typeof(ReportGeneratorStrings.Units.ReportGeneratorStrings), "ReportGeneratorStrings:Preview_Caption_Txt"), new object[] { aOptions.Report.GetReportName() });
				iRRMForm.FRendableReportModel = RendableReportModel;
				iRRMForm.FOptions = aOptions;
				
				// The finally block frees the form even when showing it throws.
				TDelphiFormServiceHelper.ShowModal(iRRMForm, null);
				
			} finally {TDelphiFormServiceHelper.FreeForm(iRRMForm);}
		}

		public TRendableReportModalForm(Component AOwner) : base(AOwner) {
		}
	}
}
namespace PrintOutPdfUnit {
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using DelphiUnityUnit;

	/// <summary>
	/// Static entry point for PDF printing that hides which implementation does the work.
	/// </summary>
	[TUnitNameAttribute("PrintOutPdfUnit")]
	public class TPdfPrintout {
		/// <summary>
		/// Prints a pdf file.
		/// </summary>
		/// <param name="FileName"> Pdf file to print.</param>
		/// <param name="ErrorMsg">Error message in case of error</param>
		/// <param name="PrinterName">Printer to use, blank if default</param>
		public static bool PrintPdf([In] string FileName, out string ErrorMsg, [In, DefaultParameterValue("")] string PrinterName) {
			bool iPrintPdf;
			
			// Defaults to failure with an empty message, so only the resolved implementation can
			// report success.
			iPrintPdf = false;
			ErrorMsg = "";
			
			// If no IPrintOutPdf is registered, the result stays false and ErrorMsg explains why;
			// otherwise the implementation's result and message are returned unchanged.
			IPrintOutPdf iTPrintOutPdf = (IPrintOutPdf)(TDelphiUnity.GetInstance().Resolve(typeof(IPrintOutPdf)));
			if (iTPrintOutPdf != null) {
				iPrintPdf = iTPrintOutPdf.PrintPdf(FileName, out ErrorMsg, PrinterName);
			} else {
				ErrorMsg = "IPrintOutPdf not implemented.";
			}
			
			return iPrintPdf;
		}
	}
}
