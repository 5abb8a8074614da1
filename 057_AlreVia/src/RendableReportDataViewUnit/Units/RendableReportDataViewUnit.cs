/*
 * The static constructor runs each listed unit's class constructor in list order, from the runtime
 * and VCL units through the report, preview and model units, then calls the empty InitializeUnit;
 * nothing is registered here.
 */
using System.Runtime.CompilerServices;

namespace RendableReportDataViewUnit.Units
{
    public sealed class RendableReportDataViewUnit
    {
        public static void InitializeUnit()
        {
        }

        static RendableReportDataViewUnit()
        {
            // RendableReportDataModelManagerUnit in this list names this unit in its own list. The
            // runtime neither reruns nor waits for a static constructor already in progress on the
            // same thread, so whichever of the two is reached first completes last, and the other
            // can see it partly initialized.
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
                typeof(DataModelTypes.Units.DataModelTypes),
                typeof(RendableReportDataModelUnit.Units.RendableReportDataModelUnit),
                typeof(ReportTypesUnit.Units.ReportTypesUnit),
                typeof(ViewNavigatorUnit.Units.ViewNavigatorUnit),
                typeof(ValsaRen.Units.ValsaRen),
                typeof(ReportGeneratorManagerUnit.Units.ReportGeneratorManagerUnit),
                typeof(PelviZo.Units.PelviZo),
                typeof(ReportPreviewFormUnit.Units.ReportPreviewFormUnit),
                typeof(ReportPreviewPanelUnit.Units.ReportPreviewPanelUnit),
                typeof(CYVEVIAViewUnit.Units.CYVEVIAViewUnit),
                typeof(TalnoVan.Units.TalnoVan),
                typeof(PreviewGeneratorUnit.Units.PreviewGeneratorUnit),
                typeof(Borland.Vcl.Units.Themes),
                typeof(RendableReportDataModelManagerUnit.Units.RendableReportDataModelManagerUnit),
                typeof(CYVEVIAModelUnit.Units.CYVEVIAModelUnit),
                typeof(TorvaVio.Units.TorvaVio),
                typeof(Borland.Vcl.Units.ExtCtrls),
                typeof(Borland.Vcl.Units.StdCtrls)
            };
            // For a unit already initialized through another list, RunClassConstructor returns at
            // once.
            foreach (var unit in usedUnits)
            {
                RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
            }
            InitializeUnit();
        }
    }
}
