/*
 * Represents a DFS station row in DFS_Station that owns its machine and parameter rows; both lists
 * are tied to it through their DFS_Station_ID keys and, with CascadeOperation.All, follow the
 * station through SQLite-Net Extensions' recursive reads, inserts and deletes.
 */
using System.Collections.Generic;
using SQLite;
using SQLiteNetExtensions.Attributes;
using AlriVik.Common.Attribute;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Core.Config;
using ZALRIZA.AppBase.FrameCore;

namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// DFS工作站
    /// </summary>
    [TemplateAttribute(path: "pack://application:,,,/Module.JalleRix;component/Resource/Template/DFS/", name: "DFS_Station.grid.xaml")]
    [Table("DFS_Station")]
    public class DfsStation : AModel
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        private decimal _Price;
        /// <summary>
        /// 小计
        /// </summary>
        public decimal Price
        {
            // The subtotal is stored as assigned and passed through Digit_Dfs only when read, as
            // in DfsMachine.
            get => _Price.Digit_Dfs();
            set => _Price = value;
        }

        /// <summary>
        /// 比率
        /// </summary>
        public decimal Ratio { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// Typed with MMMSA, like the machine and parameter rows it owns.
        /// </summary>
        public MMMSA Type { get; set; }

        /// <summary>
        /// DFS工作站的机械表
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<DfsMachine> DfsMachines { get; set; }

        /// <summary>
        /// 施工参数表
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<DfsParameter> DfsParameters { get; set; }
    }
}
