using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model
{
    /// <summary>
    /// 零星工程基价项目
    /// </summary>
    [Table("SEM_Semi_Found")]
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/Semi/", "SemiFound.grid.xaml", null)]
    public class SemFound : FrameCore.AModel, IFound
    {
        /// <summary>
        /// Backing field so that Unit can normalise the text it stores.
        /// </summary>
        private string _Unit;

        /// <summary>
        /// 计价用定额基价ID
        /// </summary>
        public string FoundationCode { get; set; }

        /// <summary>
        /// 零星工程对应点
        /// </summary>
        [ForeignKey(typeof(SemiUnivalent))]
        public string SEM_Semi_ID { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 项目单位
        /// </summary>
        public string Unit
        {
            // Returns the normalised text stored by the setter, never the raw input.
            get => _Unit;
            // Same unit normalising as SemiUnivalent.Unit: "m2" becomes "m²", "m3" becomes "m³",
            // and null stays null.
            set => _Unit = value?.Replace("m2", "m²").Replace("m3", "m³");
        }

        /// <summary>
        /// 项目单价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 工程量
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 小计
        /// </summary>
        public decimal SubPrice { get; set; }

        /// <summary>
        /// 封顶价
        /// </summary>
        public decimal LimitPrice { get; set; }

        /// <summary>
        /// 人工用量
        /// </summary>
        public decimal ManualNum { get; set; }

        /// <summary>
        /// 材料用量
        /// </summary>
        public decimal MaterialNum { get; set; }

        /// <summary>
        /// 机械用量
        /// </summary>
        public decimal MachineNum { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 施工方法-序号
        /// </summary>
        public string ShiGongFangFa { get; set; }

        /// <summary>
        /// 施工队伍名称
        /// </summary>
        public string Teams { get; set; }

        #region 相关子项目

        /// <summary>
        /// 基价项目集合
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public virtual List<SemFoundItem> Childs { get; set; }

        /// <summary>
        /// 主从关系 父
        /// </summary>
        [ManyToOne]
        public virtual SemiUnivalent Parent { get; set; }

        /// <summary>
        /// 计算辅助对象
        /// </summary>
        [Ignore]
        [JsonIgnore]
        public CalculateData CalculateData { get; set; }

        #endregion 相关子项目

        #region 公用接口

        /// <inheritdoc />
        object IFound.Parent => Parent;

        /// <inheritdoc />
        List<IFoundItem> IFound.Childs => Childs.Cast<IFoundItem>().ToList();

        #endregion 公用接口
    }
}
