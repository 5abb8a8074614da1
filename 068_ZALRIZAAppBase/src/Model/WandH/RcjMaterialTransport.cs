/*
 * Maps one transport record of a material in RCJ_MaterialTransport: method name, start state,
 * distance, per-kilometre freight, loading rate, a text of the calculation and the resulting
 * freight subtotal. Each row hangs under one RcjMaterial through RCJ_Material_ID.
 */
using SQLite;
using SQLiteNetExtensions.Attributes;
using ZALRIZA.AppBase.Common.Core.Config;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// 材料运输属性
    /// </summary>
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/RCJ/", "Material.MaterialTransport.grid.xaml", null)]
    [Table("RCJ_MaterialTransport")]
    public class RcjMaterialTransport : FrameCore.AModel
    {
        [ForeignKey(typeof(RcjMaterial))]
        public string RCJ_Material_ID { get; set; }

        /// <summary>
        /// The choices for Name come from the MasterMaterialYSFS property of MetadataManager, as
        /// named in the attribute.
        /// </summary>
        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "MasterMaterialYSFS")]
        public string Name { get; set; }

        /// <summary>
        /// 运输状态
        /// </summary>
        public string TransportationStart { get; set; }

        /// <summary>
        /// 运输距离
        /// </summary>
        public decimal TransportationDistance { get; set; }

        /// <summary>
        /// 每千米运费
        /// </summary>
        public decimal FreightPerKilometer { get; set; }

        /// <summary>
        /// 装卸费率
        /// </summary>
        public decimal LoadingRate { get; set; }

        /// <summary>
        /// 计算过程 
        /// </summary>
        public string FormulaDescription { get; set; }

        /// <summary>
        /// 运杂费
        /// </summary>
        public decimal SubPrice { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        #region Children

        /// <summary>
        /// SQLiteNetExtensions loads this from RCJ_Material_ID. SubPrice above is a stored value
        /// and is not computed in this class.
        /// </summary>
        [ManyToOne]
        public virtual RcjMaterial RcjMaterial { get; set; }

        #endregion Children
    }
}
