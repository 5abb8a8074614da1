/*
 * Plain in-memory holder, not a table row, pairing a name with XML text and a ThirdItem.
 */
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;
using ZALRIZA.EBidding;

namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// 编写EBidding上下文使用的模型
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{Name}")]
    public class EdiXmlContent
    {
        public string Xml { get; set; }
        
        public string Name { get; set; }
        /// <summary>
        /// False when Xml is null or an empty string.
        /// </summary>
        public bool HasXml => !string.IsNullOrEmpty(Xml);

        /// <summary>
        /// 关联从服务器获取第三方标书的关键对象
        /// </summary>
        public ThirdItem ThirdItem { get; set; }
    }


}
