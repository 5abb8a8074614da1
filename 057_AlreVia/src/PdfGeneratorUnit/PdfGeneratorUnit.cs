/*
 * Adapts the PDF report generator to the static functions in
 * PdfGeneratorUnit.Units.PdfGeneratorUnit, forwarding annotations, pages and attachments to the
 * PDF document they manage. StartPrintJob must come first: it opens a new PDF file from the export
 * settings and restarts page counting. EndPrintJob comes last: it closes the document and may
 * convert annotations into external documents and open the file. It then clears the document and
 * settings held in FExportOptions and ends the base export job. The constructor hooks the printing
 * callbacks into FExportOptions, and Dispose unhooks them.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
namespace PdfGeneratorUnit
{
	[StructLayout(LayoutKind.Auto), TUnitName("PdfGeneratorUnit")]
	public struct TEmfSize
	{
		public int Width;
		public int Height;
		public int Dpi;
	}
	[TUnitName("PdfGeneratorUnit")]
	public class TLLPdfGenerator : TPdfGenerator
	{
		internal bool FCallingStartPrintJob;
		/// <summary>
		/// Always reports that printing is still going on, so this callback never stops an export.
		/// </summary>
		internal bool OnIsPrinting(object PdfDocument)
		{
			bool Result = true;
			return Result;
		}
		/// <summary>
		/// Left empty, so an abort request has no effect here.
		/// </summary>
		internal void OnAbortPrinting(object PdfDocument)
		{
		}
		protected internal override void SetAnnotation([In] string Title, [In] string Data)
		{
			PdfGeneratorUnit.Units.PdfGeneratorUnit.SetAnnotation(Title, Data);
		}
		/// <summary>
		/// EmfSize is not passed on; only the file, orientation and outline path reach the PDF
		/// document.
		/// </summary>
		protected internal override void AddPage(string WmfFile, bool PagePortrait, string OutlinePath, TEmfSize EmfSize)
		{
			PdfGeneratorUnit.Units.PdfGeneratorUnit.AddPage(WmfFile, PagePortrait, OutlinePath);
		}
		protected internal override bool IsPdfDocumentAssigned()
		{
			bool Result = false;
			Result = PdfGeneratorUnit.Units.PdfGeneratorUnit.IsPdfDocumentAssigned();
			return Result;
		}
		protected internal override bool IsPdfDocumentPrinting()
		{
			bool Result = false;
			Result = PdfGeneratorUnit.Units.PdfGeneratorUnit.IsPdfDocumentPrinting();
			return Result;
		}
		protected internal override void AddAttachment(string Caption, string FilePath, string MimeType, bool IsLink, string Url, string OutlinePath)
		{
			PdfGeneratorUnit.Units.PdfGeneratorUnit.AddAttachment(Caption, FilePath, MimeType, IsLink, Url, OutlinePath);
		}
		public TLLPdfGenerator(ReportGeneratorManagerUnit.TReportGeneratorManager Manager) : base(Manager)
		{
			FExportOptions.OnIsPrintingEvent = new TIsPrintingEvent(OnIsPrinting);
			FExportOptions.OnAbortPrintingEvent = new TAbortPrintingEvent(OnAbortPrinting);
		}
		public override void Dispose()
		{
			// Disposed_ makes a second Dispose call do nothing. The callbacks are unhooked before
			// base disposal so FExportOptions keeps no delegates into this object.
			if (!Disposed_)
			{
				FExportOptions.OnIsPrintingEvent = null;
				FExportOptions.OnAbortPrintingEvent = null;
				base.Dispose();
				Disposed_ = true;
			}
		}
		public override bool StartPrintJob()
		{
			bool Result = false;
			try
			{
				PdfGeneratorUnit.Units.PdfGeneratorUnit.NewPdfFile(ExportSettings.FileName, ExportSettings.ViewFile);
				// Page counting restarts at 1 for every new file.
				FCountedPageNo = 1;
				Result = true;
			}
			catch (Exception __Exception1)
			{
				// A thrown object that is not an Exception arrives wrapped, so it is unwrapped
				// here. It is then stored as ExceptObject, which lets EndPrintJob run its cleanup
				// while the failure is visible. Result stays false and the exception is not
				// rethrown.
				object E = __Exception1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)__Exception1).WrappedException : __Exception1;
				Borland.Delphi.Units.System.ExceptObject = E;
				EndPrintJob();
				Borland.Delphi.Units.System.ExceptObject = null;
			}
			return Result;
		}
		public override bool EndPrintJob()
		{
			if (IsPdfDocumentAssigned())
			{
				PdfGeneratorUnit.Units.PdfGeneratorUnit.ClosePdfFile();
			}
			bool ViewFile;
			string FileName = null;
			// Without export settings there is no file name. FAnnotationUsed is forced off so that
			// conversion and viewing are both skipped.
			if (FExportOptions.FExportSettings != null)
			{
				ViewFile = FExportOptions.FExportSettings.ViewFile;
				FileName = FExportOptions.FExportSettings.FileName;
			}
			else
			{
				FAnnotationUsed = false;
				ViewFile = false;
			}
			if (FAnnotationUsed)
			{
				string CsvFilePath;
				// When conversion fails, an info message is reported, built from the resource
				// string and the returned CsvFilePath.
				if (!ExecuteExternalUnit.TExecuteExternal.ConvertAnnotationInPdfToExternalDocuments(FileName, out CsvFilePath))
				{
					var Settings = FExportOptions.ExportSettings;
					Settings.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgInfo, 0, Borland.Vcl.Units.SysUtils.Format(Borland.Delphi.Units.System.LoadResString(typeof(ReportGeneratorStrings.Units.ReportGeneratorStrings), "ReportGeneratorStrings:ExportPdfFailedStr"), new object[]{CsvFilePath}), "", "");
				}
				// The file is opened in the shell only when annotations were used and ViewFile is
				// set.
				if (ViewFile)
				{
					ExecuteExternalUnit.TExecuteExternal.CYVEVIAShellExecute(IntPtr.Zero, "Open", FileName, "", "", 1);
				}
			}
			// Clearing these references means a later job must set its document and settings
			// afresh.
			FExportOptions.PdfDocument = null;
			FExportOptions.ExportSettings = null;
			base.EndExportJob();
			bool Result = true;
			return Result;
		}
		public override void DoRenderPage(ReportTypesUnit.TPaperSize ReportPageSize, ReportTypesUnit.TPageMarginsMM ReportMarginsMM, TPrinterOrientation ReportPageOrientation, ReportTypesUnit.IRendableReportData Report, string PageSequenceId, int SerialPageNo, ref bool AddOutlineFlag)
		{
			// Does nothing; pages reach the PDF only through AddPage.
			return;
		}
	}
}
