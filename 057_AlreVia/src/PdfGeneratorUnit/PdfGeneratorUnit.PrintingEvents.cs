/*
 * Callback types receiving the PDF document as a plain object; one returns nothing, the other a
 * bool.
 */
namespace PdfGeneratorUnit
{
  [Borland.Delphi.TUnitNameAttribute("PdfGeneratorUnit")]
  public delegate void TAbortPrintingEvent(object PdfDocument);

  [Borland.Delphi.TUnitNameAttribute("PdfGeneratorUnit")]
  public delegate bool TIsPrintingEvent(object PdfDocument);
}
