/*
 * The static constructor runs each listed unit's class constructor in list order, then calls the
 * empty InitializeUnit. Any first access to this class, such as a call to InitializeUnit, triggers
 * it.
 */
using System.Runtime.CompilerServices;

namespace PdfReportUnit.Units
{
  public sealed class PdfReportUnit
  {
    public static void InitializeUnit()
    {
    }

    static PdfReportUnit()
    {
      var usedUnits = new[]
      {
        typeof(Borland.Delphi.Units.System),
        typeof(Borland.Vcl.Units.Classes),
        typeof(Borland.Vcl.Units.Graphics),
        typeof(Borland.Vcl.Units.Windows),
        typeof(ReportGeneratorManagerUnit.Units.ReportGeneratorManagerUnit),
        typeof(DataProviderInterfaceUnit.Units.DataProviderInterfaceUnit),
        typeof(DataProviderUnit.Units.DataProviderUnit),
        typeof(ReportTypesUnit.Units.ReportTypesUnit),
        typeof(PdfGeneratorUnit.Units.PdfGeneratorUnit),
        typeof(RendableReportUnit.Units.RendableReportUnit),
        typeof(Borland.Vcl.Units.Types),
        typeof(Borland.Vcl.Units.Printers)
      };
      foreach (var unit in usedUnits)
      {
        // RunClassConstructor runs a static constructor at most once, so units shared by several
        // lists initialize only once.
        RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
      }
      InitializeUnit();
    }
  }
}
