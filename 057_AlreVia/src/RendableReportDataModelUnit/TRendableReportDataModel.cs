/*
 * Declares a report data model that adds nothing to TMEPModel, and its constructor only hands the
 * model manager to the base constructor.
 */
namespace RendableReportDataModelUnit {
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using DataModelTypes;
    using CYVEVIAModelUnit;
    using RendableReportDataModelUnit;
    
    [TUnitNameAttribute("RendableReportDataModelUnit")]
    public class TRendableReportDataModel : TMEPModel {
        public TRendableReportDataModel(IMEPModelManager aModelManager) : 
                base(aModelManager) {
        }
    }
}
