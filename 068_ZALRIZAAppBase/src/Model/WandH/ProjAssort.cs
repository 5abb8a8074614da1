/*
 * Models a project mix-proportion row in ASS_Assort that owns its ProjAssortDetail usage rows and
 * AssortConvert conversion rows; both child lists link back through ASS_Assort_ID and cascade with
 * the parent under SQLite-Net Extensions. The Unit setter normalises the unit text and the price
 * getters run DigitAssort, so reads may differ from what was written.
 */
using System.Collections.Generic;
using AlriVik.Common.Attribute;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Core.Config;
using ZALRIZA.AppBase.FrameCore;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// 项目配合比
    /// </summary>
    [TemplateAttribute(path: "pack://application:,,,/Module.JalleRix;component/Resource/Template/Assort/", name: "Assort.grid.xaml")]
    [Table("ASS_Assort")]
    public class ProjAssort : AModel
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        private string _Unit;
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get => _Unit;
            set
            {
                // Every "m2" becomes "m²" and every "m3" becomes "m³" anywhere in the text, e.g.
                // "m3" is stored as "m³"; the null-conditional keeps a null unit null instead of
                // throwing. ProjAssortDetail applies the same rule.
                _Unit = value?.Replace("m2", "m²").Replace("m3", "m³");
            }
        }

        private decimal _Price;
        /// <summary>
        /// 项目单价
        /// </summary>
        public decimal Price
        {
            get
            {
                // DigitAssort is applied on each read while the field keeps the assigned value, so
                // assigning a read value back stores the processed one.
                return _Price.DigitAssort();
            }
            set => _Price = value;
        }

        private decimal _LimitPrice;
        /// <summary>
        /// 限价
        /// </summary>
        public decimal LimitPrice
        {
            // LimitPrice follows the same read-time DigitAssort rule as Price.
            get => _LimitPrice.DigitAssort();
            set => _LimitPrice = value;
        }

        /// <summary>
        /// 工程部位
        /// </summary>
        public string EngineerDepart { get; set; }

        /// <summary>
        /// 砼强度等级
        /// </summary>
        public string ConcreteGrade { get; set; }

        /// <summary>
        /// 水泥强度等级
        /// </summary>
        public string CementGrade { get; set; }

        /// <summary>
        /// 配合比
        /// </summary>
        public string MixtureRatio { get; set; }

        /// <summary>
        /// 水泥用量
        /// </summary>
        public string WaterCementRatio { get; set; }

        /// <summary>
        /// 占比(方量计算使用)
        /// </summary>
        public string DiposeRatio { get; set; }

        /// <summary>
        /// 用于排序
        /// </summary>
        public int ODR { get; set; }

        /// <summary>
        /// 原始的水泥强度等级
        /// </summary>
        public string OriginAssortCementGrade { get; set; }

        /// <summary>
        /// 原始配合比名称
        /// </summary>
        public string OriginAssortName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 配合比子目用量
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<ProjAssortDetail> ProjAssortDetail { get; set; }

        /// <summary>
        /// 换算信息
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<AssortConvert> AssortConvertItems { get; set; }
    }
}
