/*
 * Flat view model, not mapped to a table, that carries one priced row with its MMMSA type for
 * display.
 */
using AlriVik.Common.Attribute;
using AlriVik.Infrastucture.Common;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Core.Config;
using ZALRIZA.AppBase.FrameCore;
namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// 序列计价联合视图基类
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{" + nameof(ID) + "}- {" + nameof(Name) + "}- {" + nameof(Price) +
                                        "} -{" + nameof(Amount) + "}")]
    public class RCJAUnionlView
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public string Unit { get; set; }

        public decimal Price { get; set; }

        public decimal Amount { get; set; }

        public decimal LimitPrice { get; set; }


        public string Memo { get; set; }

        public string Specs { get; set; }

        public MMMSA DataType { get; set; }

        /// <summary>
        /// Looked up on each read from DataType through EnumUtil.GetEnumDescription, so it always
        /// tracks the current DataType value.
        /// </summary>
        public string MMMSADescription => EnumUtil.GetEnumDescription(DataType);
    }
}
