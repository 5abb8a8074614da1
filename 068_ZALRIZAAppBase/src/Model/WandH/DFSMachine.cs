/*
 * Holds one machine row of a DFS station in the DFS_Machine table, linked back to its DfsStation
 * through DFS_Station_ID. Price and TotalPrice keep the assigned value in a private field and pass
 * it through Digit_Dfs on every read, so a getter can return something other than what was set.
 */
using AlriVik.Common.Attribute;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Core.Config;
using ZALRIZA.AppBase.FrameCore;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// DFS机械表
    /// </summary>
    [TemplateAttribute(path: "pack://application:,,,/Module.JalleRix;component/Resource/Template/DFS/", name: "DFS_Machine.grid.xaml")]
    [Table("DFS_Machine")]
    public class DfsMachine : AModel, IRefRCJ
    {
        /// <summary>
        /// Foreign key that SQLite-Net Extensions uses to resolve the DfsStation property and to
        /// match this row into that station's DfsMachines list.
        /// </summary>
        [ForeignKey(typeof(DfsStation))]
        public string DFS_Station_ID { get; set; }

        /// <summary>
        /// 材机编号
        /// </summary>
        [Field(FieldControlType = FieldControlType.Material)]
        public string DetailCode { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string Specs { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Amount { get; set; }

        private decimal _Price;
        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price
        {
            // Only the read goes through Digit_Dfs; the backing field keeps the value exactly as
            // assigned.
            get => _Price.Digit_Dfs();
            set => _Price = value;
        }

        /// <summary>
        /// 总价(配方)
        /// </summary>
        private decimal _TotalPrice;
        public decimal TotalPrice
        {
            // Same pattern as Price: the stored total stays as assigned and Digit_Dfs runs on each
            // read.
            get => _TotalPrice.Digit_Dfs();
            set => _TotalPrice = value;
        }

        /// <summary>
        /// 总量
        /// </summary>
        public decimal TotalAmout { get; set; }

        /// <summary>
        /// 配布量
        /// </summary>
        public decimal SubAmout { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public MMMSA Type { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int ODR { get; set; }

        [ManyToOne()]
        public DfsStation DfsStation { get; set; }
    }
}
