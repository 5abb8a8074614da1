/*
 * Material price row for the report. Besides name variants, unit, amounts and flags, it carries
 * labelled inputs for building a base price from original price, packaging, gross weight, freight,
 * second transfer, insurance and purchase-storage costs and their rates. RcjMaterialTransport rows
 * point back to it. AllowDelete, TreeId, UnionMasterCode and UnionNum carry no report label.
 */
using ZALRIZA.AppBase.Common.Core.Config;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.Report
{
    public class RcjMaterial : AModel
    {
        public bool AllowDelete { get; set; }
        public int TreeId { get; set; }

        /// <summary>
        /// Name, NameNew and NameSort are labelled as the name with spec, the name without spec,
        /// and the spec alone.
        /// </summary>
        [ReportField("名称含规格")]
        public string Name { get; set; }

        [ReportField("名称不含规格")]
        public string NameNew { get; set; }

        [ReportField("规格")]
        public string NameSort { get; set; }

        [ReportField("单位")]
        public string Unit { get; set; }

        [ReportField("数量")]
        public decimal Amount { get; set; }

        /// <summary>
        /// Price is labelled as the budget price without tax, and PriceTax as the budget price with
        /// tax.
        /// </summary>
        [ReportField("预算价(除税)")]
        public decimal Price { get; set; }

        [ReportField("预算价(含税)")]
        public decimal PriceTax { get; set; }

        [ReportField("基(限)价")]
        public decimal LimitPrice { get; set; }

        [ReportField("是主材")]
        public bool IsMainMaterial { get; set; }

        [ReportField("业主供材")]
        public bool MasterGive { get; set; }

        [ReportField("不调整")]
        public bool NotAdjust { get; set; }

        [ReportField("总用量")]
        public decimal ZongYongLiang { get; set; }

        [ReportField("总价")]
        public decimal ZongJia { get; set; }

        [ReportField("供应价")]
        public decimal GongYingJia { get; set; }

        [ReportField("供货地点")]
        public string GongHuoDiDian { get; set; }

        [ReportField("供应条件")]
        public string GongYingTiaoJian { get; set; }
        public string UnionMasterCode { get; set; }
        public decimal UnionNum { get; set; }

        /// <summary>
        /// Values come from the Material_Type metadata list, shown as the material category.
        /// </summary>
        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "Material_Type", DisplayName = "材料类别")]
        public string MaterialType { get; set; }

        //定额基期用户计算的信息录入

        [ReportField("原价依据")]
        public string OriginalPriceBasis { get; set; }

        [ReportField("材料原价")]
        public decimal OriginalPrice { get; set; }

        [ReportField("包装费")]
        public decimal PackagingFee { get; set; }

        [ReportField("单位毛重")]
        public decimal UnitGrossWeight { get; set; }

        [ReportField("运杂费")]
        public decimal TransportFee { get; set; }

        [ReportField("每吨运杂费")]
        public decimal TransportFeePerTon { get; set; }

        [ReportField("二次转运费")]
        public decimal SecondTransferFee { get; set; }

        [ReportField("到工地价格")]
        public decimal ToSiteFee { get; set; }

        /// <summary>
        /// Labels here do not follow the property names: StorageFee and its rate are labelled as
        /// transport insurance, and ShippingFee and its rate as purchase and storage cost.
        /// </summary>
        [ReportField("运输保险费")]
        public decimal StorageFee { get; set; }

        [ReportField("运输保险费费率")]
        public decimal StorageFeeRate { get; set; }

        [ReportField("采购保管费")]
        public decimal ShippingFee { get; set; }

        [ReportField("采购保管费费率")]
        public decimal ShippingFeeRate { get; set; }

        [ReportField("备注")]
        public string Memo { get; set; }

        [ReportField("序号")]
        public int ODR { get; set; }

    }
}
