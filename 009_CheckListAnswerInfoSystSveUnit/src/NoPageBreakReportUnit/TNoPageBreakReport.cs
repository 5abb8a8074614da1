//NoPageBreakReport
using AuditAppRes.Properties;
using AuditPrint;
using AuditReportGeneratorUnit;
using BaseAppStorageUnit;
using Borland.Delphi;
using Borland.Vcl;
using MvDocumentationGuideUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvUtilsUnit;
using ReportGeneratorManagerUnit;

namespace NoPageBreakReportUnit
{
[Borland.Delphi.TUnitNameAttribute("NoPageBreakReportUnit")]
public partial class TNoPageBreakReport : TAuditMvPrintout
{
    /// <summary>
    /// Tree printed by Body. It is supplied by the caller and not freed here.
    /// </summary>
    internal PrintTreeUnit.TPrintTreeRoot FPrintTree;
    internal AuditReportGeneratorUnit.TReportGeneratorSettings FSettings = new AuditReportGeneratorUnit.TReportGeneratorSettings();
    public static TNoPageBreakReport Instance;

    /// <summary>
    /// Passes the fixed title "Komprimerad utskrift", with null and an empty string for the
    /// remaining base arguments.
    /// </summary>
    public TNoPageBreakReport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, PrintTreeUnit.TPrintTreeRoot PrintTree) : base("Komprimerad utskrift", AppStorageUnit, null, "")
    {
        FPrintTree = PrintTree;
    }

    /// <summary>
    /// Disposed_ makes repeated calls do nothing. The settings object is freed before the base
    /// teardown runs.
    /// </summary>
    public override void Destroy()
    
    {
        if (Disposed_) 
            return;
        FSettings.Free();
        base.Destroy();
        Disposed_ = true;
    }

    public override void Header(int aPage)
    
    {
        base.Header( aPage);
    }

    public override void Footer(int aPage)
    
    {
        base.Footer( aPage);
    }

    /// <summary>
    /// Prints the whole tree in one pass through the report generator manager for this storage
    /// unit. The local settings object shadows the field, so the field is left for Destroy to free.
    /// </summary>
    public override void Body()
    
    {
        AuditReportGeneratorUnit.TReportGeneratorSettings FSettings = new AuditReportGeneratorUnit.TReportGeneratorSettings();
        FPrintTree.Print(TReportGeneratorManager.GetInstance(AppStorageUnit), true, false);
        FSettings.Free();
    }

    /// <summary>
    /// Does nothing; this report's output comes from Body printing the tree, not from individual
    /// form items.
    /// </summary>
    public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
    {}

    [Borland.Delphi.TMethodAttribute(4U)]
    public static void Print(TNoPageBreakReport.hd Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, CyveviaSystemTypes.TReportBehaviour ReportBehaviour, [System.Runtime.InteropServices.DefaultParameterValue(1)] int NoOfPrintOuts)
    {}

    static TNoPageBreakReport() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NoPageBreakReportUnit.Units.NoPageBreakReportUnit).TypeHandle);
}

}
