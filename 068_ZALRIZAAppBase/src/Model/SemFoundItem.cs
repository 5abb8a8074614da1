using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.ModelAttributes;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model
{
    /// <summary>
    /// 零星工程施工基价项目
    /// </summary>
    [Table("SEM_Semi_Found_Item")]
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/Semi/", "SemiFoundItem.grid.xaml", null)]
    public class SemFoundItem : FrameCore.AModel, IFoundItem, IRefRCJ
    {
        /// <summary>
        /// Backing field so that Unit can normalise the text it stores.
        /// </summary>
        private string _Unit;
        /// <summary>
        /// Backing field so that ChangeFormula never holds null.
        /// </summary>
        private string _ChangeFormula;

        /// <summary>
        /// 组价根编码
        /// </summary>
        [Field(FieldControlType = FieldControlType.LongName)]
        public string DetailCode { get; set; }

        /// <summary>
        /// 施工方案明细外键
        /// </summary>
        [ForeignKey(typeof(SemFound))]
        public string SEM_Semi_Found_ID { get; set; }

        /// <summary>
        /// 资源名称
        /// </summary>
        [ButtonEdit("BtnCmds.ButtonEditCommand1")]
        public string Name { get; set; }

        /// <summary>
        /// 资源单位
        /// </summary>
        public string Unit
        {
            // Returns the normalised text stored by the setter.
            get => _Unit;
            // "m2" becomes "m²" and "m3" becomes "m³", the same as on the parent rows, so units
            // line up across levels.
            set => _Unit = value?.Replace("m2", "m²").Replace("m3", "m³");
        }

        /// <summary>
        /// 资源单价
        /// </summary>
        [LimitPrice("LimitPrice")]
        public decimal Price { get; set; }

        /// <summary>
        /// 封顶价
        /// </summary>
        public decimal LimitPrice { get; set; }

        /// <summary>
        /// 小计
        /// </summary>
        public decimal SubPrice { get; set; }

        /// <summary>
        /// 小计封顶
        /// </summary>
        public decimal SubLimitPrice { get; set; }

        /// <summary>
        /// 数量 定额基价中的
        /// </summary>
        public decimal FAmount { get; set; }

        /// <summary>
        /// 小计数量 定额基价*定额量
        /// </summary>
        public decimal SubAmount { get; set; }

        #region 换算公式集合

        /// <summary>
        /// 换算公式
        /// </summary>
        public string ChangeFormula
        {
            // Never returns null once the setter has run: a null assignment is stored as "*1".
            get => _ChangeFormula;
            // Null becomes "*1", a multiply-by-one factor, so anything that reads the formula gets
            // a neutral change rather than null.
            set => _ChangeFormula = value ?? "*1";
        }

        #endregion 换算公式集合

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 工机具人材费
        /// </summary>
        [MetaField(typeof(GljType), EnumMetaTo = MetaFieldAttribute.EnumMetaType.Static)]
        public GljType GljType { get; set; }

        /// <summary>
        /// 项目类型
        /// </summary>
        public MMMSA DataType => CommonUnit.GetRowMMMSA(DetailCode);

        /// <summary>
        /// 序号
        /// </summary>
        public int ODR { get; set; }

        /// <summary>
        /// 施工队伍
        /// </summary>
        public string Team { get; set; }

        /// <summary>
        /// 规格型号
        /// </summary>
        public string Specs { get; set; }

        #region Children

        /// <summary>
        /// The SemFound parent named by SEM_Semi_Found_ID; it stays null unless loaded with
        /// relationships.
        /// </summary>
        [ManyToOne]
        public virtual SemFound Parent { get; set; }

        #endregion Children
    }
}
