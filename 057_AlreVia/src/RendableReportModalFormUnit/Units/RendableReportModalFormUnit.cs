/*
 * The static constructor runs each listed unit's class constructor in list order, then calls the
 * empty InitializeUnit. The class only fixes the order in which the form's dependencies
 * initialize.
 */
using System.Runtime.CompilerServices;

namespace RendableReportModalFormUnit.Units
{
  public sealed class RendableReportModalFormUnit
  {
    public static void InitializeUnit()
    {
    }

    static RendableReportModalFormUnit()
    {
      // RendableReportDataViewUnit leads through RendableReportDataModelManagerUnit, which lists
      // this unit again. When the cycle is entered here, that manager unit's registration runs
      // before this constructor finishes, and its RunClassConstructor call on this unit returns at
      // once without waiting.
      var usedUnits = new[]
      {
        typeof(Borland.Delphi.Units.System),
        typeof(Borland.Vcl.Units.Windows),
        typeof(Borland.Vcl.Units.Messages),
        typeof(Borland.Vcl.Units.SysUtils),
        typeof(Borland.Vcl.Units.Variants),
        typeof(Borland.Vcl.Units.Classes),
        typeof(Borland.Vcl.Units.Graphics),
        typeof(Borland.Vcl.Units.Controls),
        typeof(Borland.Vcl.Units.Forms),
        typeof(Borland.Vcl.Units.Dialogs),
        typeof(ValsaRen.Units.ValsaRen),
        typeof(RendableReportDataViewUnit.Units.RendableReportDataViewUnit),
        typeof(RendableReportDataModelUnit.Units.RendableReportDataModelUnit),
        typeof(IDelphiFormServiceUnit.Units.IDelphiFormServiceUnit),
        typeof(Borland.Vcl.Units.Buttons),
        typeof(Borland.Vcl.Units.StdCtrls),
        typeof(Borland.Vcl.Units.ExtCtrls),
        typeof(ReportPreviewPanelUnit.Units.ReportPreviewPanelUnit),
        typeof(ReportTypesUnit.Units.ReportTypesUnit),
        typeof(ReportGeneratorManagerUnit.Units.ReportGeneratorManagerUnit),
        typeof(Borland.Vcl.Units.ComCtrls),
        typeof(Borland.Vcl.Units.Menus),
        typeof(CyveviaSettingsGroupUnit.Units.CyveviaSettingsGroupUnit),
        typeof(HelpSystemUnit.Units.HelpSystemUnit),
        typeof(ReportGeneratorStrings.Units.ReportGeneratorStrings),
        typeof(Borland.Vcl.Units.Types),
        typeof(Borland.Vcl.Units.Printers),
        typeof(DataModelTypes.Units.DataModelTypes)
      };
      // Each entry already initialized, for example through another unit's list, returns at once,
      // so a unit's class constructor runs only once.
      foreach (var unit in usedUnits)
      {
        RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
      }
      InitializeUnit();
    }
  }
}
