/*
 * Maps an item row of SEM_Semi holding name, unit, price, cap price and construction plan, and
 * owns its SemFound children through a cascading one-to-many list. The fee type is picked from Fee
 * rows, storing DIC_Code and showing Name.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using AlriVik.Common.Attribute;
using ZALRIZA.AppBase.Model.WandH;

namespace ZALRIZA.AppBase.Model
{
    [Table("SEM_Semi")]
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/Semi/", "Semi.grid.xaml", null)]
    public class SemiUnivalent : FrameCore.AModel
    {
        private string _Unit;

        /// <summary>
        /// 采集费类型
        /// </summary>
        [MetaField(typeof(Fee), ValueMember = "DIC_Code", DisplayMember = "Name", AlwaysQuerySource = true)]
        public string FetchFeeID { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [AlriVik.Common.Attribute.NotNull]
        public string Name { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get => _Unit;
            // The setter rewrites every m2 and m3 as m² and m³, so stored and shown units use
            // superscripts, and a null value stays null and skips both Replace calls. For example,
            // "m3" becomes "m³", and "km2" becomes "km²" because the match is anywhere in the
            // text.
            set => _Unit = value?.Replace("m2", "m²").Replace("m3", "m³");
        }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 封顶价
        /// </summary>
        public decimal LimitPrice { get; set; }

        /// <summary>
        /// 施工安排
        /// </summary>
        public string ConstructPlan { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        #region 相关子项目

        /// <summary>
        /// 基价项目集合
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public virtual List<SemFound> ProjSemiFoundation { get; set; }

        #endregion 相关子项目
    }
}
