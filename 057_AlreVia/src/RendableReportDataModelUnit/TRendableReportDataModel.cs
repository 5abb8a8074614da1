namespace RendableReportDataModelUnit {
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Borland.VclRtl;
    using Borland.VclXmlRtl;
    using DataModelTypes;
    using FileArchiveInterface;
    using CYVEVIAModelUnit;
    using MEPOSArchive.Units;
    using RendableReportDataModelUnit;
    
    /// <summary>
    /// Model for reports that can be rendered; it adds nothing to TMEPModel and only passes the
    /// model manager to the base constructor.
    /// </summary>
    [TUnitNameAttribute("RendableReportDataModelUnit")]
    public class TRendableReportDataModel : TMEPModel {
        public TRendableReportDataModel(IMEPModelManager aModelManager) : 
                base(aModelManager) {
        }
    }
}
