/*
 * Tree-row contract: ID and parent PID, level and position among siblings, plus overall ODR order.
 */
using ZALRIZA.AppBase.Common;

namespace ZALRIZA.AppBase.Model
{
    public interface IIdPid:IODR
    {
        string ID { get; set; }
        string PID { get; set; }
        int ODRInChilds { get; set; }
        int Level { get; set; }
    }

    public interface IODR
    {
        int ODR { get; set; }
    }
}
