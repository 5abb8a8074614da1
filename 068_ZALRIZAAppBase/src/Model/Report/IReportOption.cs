namespace ZALRIZA.AppBase.Model.Report
{
    /// <summary>
    /// 报表数据选项
    /// </summary>
    public interface IReportOption
    {
    }
}
