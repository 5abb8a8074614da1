/*
 * Exposes FReportBody records as tree data backed by DbFactorSetting.Instance, with a fixed
 * caption and two true flags.
 */
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.FactorSetting;


namespace Module.ReportXlsx.Components.ReportTree
{
    public class ReportDataCoreFactor : TreeDataCore<FReportBody>
    {
        public ReportDataCoreFactor() : base("报表出厂库", DbFactorSetting.Instance, true, true)
        {
        }
    }
}
