/*
 * Holds one named decimal construction parameter of a DFS station in the DFS_Parameter table, with
 * DisplayName used in calculation text and ODR for ordering.
 */
using SQLite;
using SQLiteNetExtensions.Attributes;
using System.Diagnostics;
using AlriVik.Common.Attribute;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Core.Config;
using ZALRIZA.AppBase.FrameCore;

namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// DFS的施工参数
    /// </summary>
    [DebuggerDisplay("{Name} - {Value}")]
    [Table("DFS_Parameter")]
    public class DfsParameter : AModel
    {
        /// <summary>
        /// Foreign key back to the owning DfsStation; rows sharing this value make up that
        /// station's DfsParameters list.
        /// </summary>
        [ForeignKey(typeof(DfsStation))]
        public string DFS_Station_ID { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 计算中的描述
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public decimal Value { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public MMMSA Type { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int ODR { get; set; }

        /// <summary>
        /// Resolved from DFS_Station_ID by SQLite-Net Extensions.
        /// </summary>
        [ManyToOne()]
        public DfsStation DfsStation { get; set; }
    }
}
