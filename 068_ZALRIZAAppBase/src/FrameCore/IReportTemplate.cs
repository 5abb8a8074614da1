/*
 * Links an object to a report template through its Template_ID.
 */
using ZALRIZA.AppBase.FrameCore;

namespace ZALRIZA.AppBase.FrameCore
{
    public interface IReportTemplate
    {
        string Template_ID { get; set; }
    }
}
