/*
 * Exports report output to Office applications. An RTF file becomes a new document in a running or
 * newly started Word. All pages of the first report in a container are written into a DevExpress
 * workbook, which Excel then opens as a new workbook. If Office automation fails, a save dialog is
 * offered and the saved file is opened with its associated program. SendAllPagesToExcelFile stacks
 * header, bodies and footer by passing one row counter and one highest-column index by reference
 * through each SendCollToFile call. A boolean app setting, false by default, is read and flipped
 * by the two setting methods.
 */
using System;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using WeltaTix.Properties;
using AlreVia;
using DevExpress.Spreadsheet;
using Borland.Vcl;
using System.IO;
using ReportCommonUnit;
using System.Windows.Input;
using System.Runtime.InteropServices;
using ReportTypesUnit;
using CYVEVIASettingsUnit;
using CyveviaSystemUtils;
using AlreVia.Units;
using ReportGeneratorExportUnit;
using FontStyle = System.Drawing.FontStyle;

namespace WeltaTix.Classes
{
    public class OfficeExportImpl : ExportToExcelUnit.IOfficeExport
    {
        /// <summary>
        /// Setting key shared by the read and toggle methods; when nothing is stored,
        /// UseOldFunctionVersion returns the false default below.
        /// </summary>
        private const string UseOldExportVersion = "UseOldExportVersion";
        private const bool UseOldExportVersionDefaultValue = false;
        private const bool ReplaceBackslash = false;

        public bool UseOldFunctionVersion()
        {
            return TMEPAppSettings.Read(UseOldExportVersion, UseOldExportVersionDefaultValue, false);
        }

        public void ToggleUseOldFunctionVersion()
        {
            // Writes the negation of the current value, so two calls restore the original setting.
            TMEPAppSettings.Write(UseOldExportVersion, !UseOldFunctionVersion(), false);
        }
        
        public void OpenRtfFile(string fileName)
        {
            try
            {
                // Type.Missing fills Word's optional COM parameters so Word applies its own
                // defaults.
                Object NoParam = Type.Missing;
                string Progid = "Word.Application";
                dynamic ExcelObj;
                try
                {
                    // Reuses a Word instance that is already running; GetActiveObject throws
                    // COMException when none is registered, and a new instance is started instead.
                    ExcelObj = Marshal.GetActiveObject(Progid);
                }
                catch (COMException ex1)
                {
                    ExcelObj = Activator.CreateInstance(Type.GetTypeFromProgID(Progid));
                }
                // Documents.Add uses the RTF as a template for a new document, so Word does not
                // open the file itself.
                ExcelObj.Documents.Add(fileName, NoParam, NoParam, NoParam);
                ExcelObj.Visible = true;

            }
            catch (Exception e)
            {
                //SaveAs rtf-file
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Rich Text Format|*.rtf";
                dlg.Title = Resources.OfficeExportImpl_SaveAsTitle;
                dlg.OverwritePrompt = true;
                // ShowDialog returns a nullable bool, and it is true only when the user confirmed
                // a file name.
                if (dlg.ShowDialog().Value)
                    if (dlg.FileName != "")
                    {
                        // The copy overwrites an existing target, which matches the overwrite
                        // prompt the user has already answered.
                        System.IO.File.Copy(fileName, dlg.FileName, true);

                        System.Diagnostics.Process.Start(dlg.FileName);
                    }
            }
        }

       
        public void SendAllPagesToExcelFile(IRendableReportContainer ReportContainer)
        {
            // The wait cursor stays for the whole export and is cleared in the outer finally even
            // when an exception escapes.
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                // Only the first report found is exported; nothing happens when there is none or
                // it has no pages.
                TCyveviaReport CyveviaReport = TExportMethod.FindFirstCyveviaReport(ReportContainer);
                if (CyveviaReport != null)
                    if (CyveviaReport.PageColl.Count > 0)
                    {
                        Workbook wb = new Workbook();
                        Worksheet ws = wb.Worksheets[0];

                        // Turning off undo history and batching with BeginUpdate reduces the cost
                        // of many cell writes; EndUpdate in the finally closes the batch.
                        wb.History.IsEnabled = false;
                        wb.BeginUpdate();

                        try
                        {
                            int row = 0;
                            int maxColNo = 0;
                            // Header and footer come from the first page only and are written
                            // once, at the top and bottom, while every page's body is written in
                            // between.
                            SendCollToFile(CyveviaReport, (CyveviaReport.PageColl.Items[0] as TPage).Header, ws, ref row, ref maxColNo);
                            for (int i = 0; i < CyveviaReport.PageColl.Count; i++)
                            {
                                SendCollToFile(CyveviaReport, (CyveviaReport.PageColl.Items[i] as TPage).Body, ws, ref row, ref maxColNo);
                            }
                            SendCollToFile(CyveviaReport, (CyveviaReport.PageColl.Items[0] as TPage).Footer, ws, ref row, ref maxColNo);

                            // AutoFit covers columns 0 through maxColNo, the highest column index
                            // written by any row.
                            ws.Columns.AutoFit(0, maxColNo);
                        }
                        finally
                        {
                            // The finally runs even when filling fails, so a partly filled
                            // workbook is still saved and shown; a GUID-named folder keeps
                            // concurrent exports apart.
                            string tempDirectory = Path.Combine(TFileUtils.GetTempPath(), Guid.NewGuid().ToString("b"));
                            Directory.CreateDirectory(tempDirectory);
                            // Saving as an Xltx template makes Workbooks.Add create a new unsaved
                            // workbook from it, so the temporary file can be deleted afterwards.
                            string fileName = Path.Combine(tempDirectory, "Book.Xltx");

                            wb.EndUpdate();
                            wb.SaveDocument(fileName, DocumentFormat.Xltx);
                            try
                            {
                                string Progid = "Excel.Application";
                                dynamic ExcelObj;
                                try
                                {
                                    ExcelObj = Marshal.GetActiveObject(Progid);
                                }
                                catch (COMException ex1)
                                {
                                    ExcelObj = Activator.CreateInstance(Type.GetTypeFromProgID(Progid));
                                }
                                ExcelObj.Visible = true;
                                ExcelObj.Workbooks.Add(fileName);
                            }
                            catch (Exception e)
                            {
                                //SaveAs xlsx-file
                                SaveFileDialog dlg = new SaveFileDialog();
                                // The fallback saves the in-memory workbook directly as xlsx
                                // instead of copying the temporary template.
                                dlg.Filter = "Excel Workbook|*.Xlsx";
                                dlg.Title = Resources.OfficeExportImpl_SaveAsTitle;
                                dlg.OverwritePrompt = true;
                                if (dlg.ShowDialog().Value)
                                    if (dlg.FileName != "")
                                    {
                                        wb.SaveDocument(dlg.FileName, DocumentFormat.Xlsx);

                                        System.Diagnostics.Process.Start(dlg.FileName);
                                    }
                            }
                            // The temporary template and its folder are removed after Excel has
                            // built its workbook or the fallback has finished.
                            System.IO.File.Delete(fileName);
                            Directory.Delete(tempDirectory);
                        }
                    }
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Maps taRight and taCenter; any other tab alignment becomes Left.
        /// </summary>
        private SpreadsheetHorizontalAlignment GetCellAlignment(TPrnTextObj Text)
        {
            if (Text.TabAlignment == TTabAlignment.taRight)
                return SpreadsheetHorizontalAlignment.Right;
            else if (Text.TabAlignment == TTabAlignment.taCenter)
                return SpreadsheetHorizontalAlignment.Center;
            else
                return SpreadsheetHorizontalAlignment.Left;
        }


        /// <summary>
        /// Writes each row object of p to the sheet, one sheet row per object starting at row, with
        /// column j of the object going to sheet column j. Only TPrnTextObj items get a value and a
        /// font. The method updates maxColNo to the largest j it sees.
        /// </summary>
        private void SendCollToFile(TCyveviaReport CyveviaReport, TObjectList p, Worksheet worksheet, ref int row, ref int maxColNo)
        {
            string UnformattedValueStr;
            int i;
            int NoUsePaint = 0;
            TRowObj RowObj;
            TPsSortedRowItemsList ColumnC;
            TPrnObj prnObj;
            TPrnTextObj prnTextObj;
            TFontItem font;

            i = 0;
            while (i < p.Count)
            {
                // Reset on every item, so after the loop it is 1 only when the last item was an
                // empty row.
                NoUsePaint = 0;
                RowObj = p.Items[i] as TRowObj;
                if (!RowObj.EmptyRow())
                {
                    ColumnC = RowObj.ColumnColl;
                    ///*********Skriv ut alla värden*****///
                    int j;
                    for (j = 0; j < ColumnC.Count; j++)
                    {
                        // This holds the highest column index, not a column count.
                        if (maxColNo < j)
                            maxColNo = j;

                        prnObj = ColumnC.Items[j] as TPrnObj;
                        if (prnObj is TPrnTextObj)
                        {
                            prnTextObj = (prnObj as TPrnTextObj);
                            Cell cell = worksheet.Cells[row, j];
                            // An error while writing one value is swallowed, so that cell stays
                            // unset, its font is still applied and the export continues.
                            try
                            {
                                UnformattedValueStr = (prnObj as TPrnTextObj).FUnformatedValueStr;
                                switch (prnTextObj.FTextObjType)
                                {
                                    case TTextObjType.ttString:
                                        {
                                            if (!String.IsNullOrEmpty(UnformattedValueStr))
                                            {
                                                // The "@" text format stops Excel from converting
                                                // the displayed text. For example, leading zeros are
                                                // kept. A string is written only when its
                                                // unformatted value is non-empty.
                                                cell.NumberFormat = "@";
                                                cell.Value = (prnObj as TPrnTextObj).Text;
                                                cell.Alignment.Horizontal = this.GetCellAlignment(prnTextObj);
                                            }
                                            break;
                                        }
                                    case TTextObjType.ttFloat:
                                        {
                                            double tempValue = 0;
                                            // The unformatted string is parsed into a real number
                                            // for the cell; if parsing fails, the cell stays empty
                                            // and unaligned.
                                            if (AlreVia.Units.AlreVia.GetUnformatedValue(UnformattedValueStr, ref tempValue))
                                            {                    
                                                cell.Value = tempValue;
                                                cell.Alignment.Horizontal = this.GetCellAlignment(prnTextObj);
                                            }
                                            break;
                                        }
                                    case TTextObjType.ttNumber:
                                        {
                                            // Unlike ttFloat, ttNumber is stored as text from the
                                            // displayed Text, so Excel does not treat it as a
                                            // number.
                                            cell.NumberFormat = "@";
                                            cell.Value = (prnObj as TPrnTextObj).Text;
                                            cell.Alignment.Horizontal = this.GetCellAlignment(prnTextObj);
                                            break;
                                        }
                                    case TTextObjType.ttNone:
                                        {
                                            break;
                                        }
                                }
                            }
                            catch (Exception e)
                            {
                            }
                            // handle font

                            font = CyveviaReport.FontList.Find(prnTextObj.Font);
                            // The font is looked up in the report's font list; if no match is
                            // found, the cell keeps the workbook's default font.
                            if (font != null)
                            {
                                try
                                {
                                    cell.Font.Size = font.Size;
                                    cell.Font.Name = font.Name;

                                    // The style is reset to Regular first, so only flags present
                                    // in font.Style are set. These use System.Drawing bit values;
                                    // for example, Style 3 (Bold|Italic) sets bold and italic.
                                    cell.Font.FontStyle = SpreadsheetFontStyle.Regular;
                                    if (((int)font.Style & (int)FontStyle.Bold) > 0)
                                        cell.Font.Bold = true;
                                    if (((int)font.Style & (int)FontStyle.Italic) > 0)
                                        cell.Font.Italic = true;
                                    if (((int)font.Style & (int)FontStyle.Underline) > 0)
                                        cell.Font.UnderlineType = UnderlineType.Single;
                                }
                                catch (Exception e)
                                {
                                }
                            }
                        }
                    }//for (j = 0; j < ColumnC.Count; j++)

                }
                else
                    NoUsePaint++;
                i++;
                // row advances for every item, so empty rows still leave blank sheet rows that
                // keep the report's spacing.
                row = row + 1;

            }
            // Only a trailing empty row is taken back. For example, three items with the last one
            // empty advance row by 3, and it then ends 2 higher than at the start.
            row = row - NoUsePaint;
        }
    }
}
