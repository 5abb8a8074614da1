/*
 * Interface, with a fixed COM GUID, for printing a PDF file: the bool result gives success and
 * ErrorMsg carries the failure text.
 */
using System;

namespace PrintOutPdfUnit
{
  [Borland.Delphi.TUnitNameAttribute("PrintOutPdfUnit")]
  [System.Runtime.InteropServices.Guid("F4A8D407-341B-4264-9C12-7821DEA1A8F3")]
  public interface IPrintOutPdf
  {
    /// <summary>
    /// Optional and DefaultParameterValue let COM and late-bound callers omit PrinterName.
    /// </summary>
    bool PrintPdf(string FileName, out string ErrorMsg, [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue("")] string PrinterName);
  }
}
