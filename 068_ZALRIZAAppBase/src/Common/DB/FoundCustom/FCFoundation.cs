using ZALRIZA.AppBase.FrameCore;

namespace ZALRIZA.AppBase.Common.DB.FoundCustom
{
    /// <summary>
    /// 自编定额
    /// </summary>
    public class FCFoundation : AModel
    {
        /// <summary>
        /// 定额编号，自编的以U开头
        /// </summary>
        public string Code { get; set; }
    }
}
