using SQLite;
using SQLiteNetExtensions.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Core.Config;

using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;
using ZALRIZA.AppBase.ModelAttributes;

namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// 工料机库-材料表
    /// </summary>
    [TemplateAttribute("pack://application:,,,/Module.JalleRix;component/Resource/Template/RCJ/", "Material.grid.xaml", null)]
    [Table("RCJ_Material")]
    public class RcjMaterial : AModel
    {
        public bool AllowDelete { get; set; }

        public int TreeId { get; set; }

        public string Name { get; set; }
        public string NameNew { get; set; }
        public string NameSort { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        private string _Unit;
        /// <summary>
        /// Normalised on set: "m2" and "m3" become "m²" and "m³".
        /// </summary>
        [MetaFieldObjectPropertieAttribute(typeof(MetadataManager), PropertyName = "Material_Unit", AllowNullInput = true, IsTextEditable = true)]
        public string Unit { get { return this._Unit; } set { this._Unit = value?.Replace("m2", "m²").Replace("m3", "m³"); } }
        /// <summary>
        /// Amount, Tariff and the fee rates are stored without rounding. The price fields round to
        /// the material precision on read.
        /// </summary>
        public decimal Amount { get; set; }
        private decimal _Price;
        public decimal Price { get { return this._Price.Digit_Material(); } set { this._Price = value; } }
        private decimal _LimitPrice;
        /// <summary>
        /// 限价
        /// </summary>
        public decimal LimitPrice
        {
            get { return this._LimitPrice.Digit_Material(); }
            set { this._LimitPrice = value; }
        }
        /// <summary>
        /// Tax-inclusive price, used as the base of the storage-fee formula below.
        /// </summary>
        private decimal _PriceTax;
        /// <summary>
        /// 单价（含税）
        /// </summary>
        public decimal PriceTax { get { return this._PriceTax.Digit_Material(); } set { this._PriceTax = value; } }
        public decimal Tariff { get; set; }

        /// <summary>
        /// 是否时主材
        /// </summary>
        public bool IsMainMaterial { get; set; }

        //----------------材料编辑和导入增加-------------------

        /// <summary>
        /// 是否业主供货，如果是材料的调差系数都为0，不计算合价中
        /// </summary>
        public bool MasterGive { get; set; }
        /// <summary>
        /// 是否不参与材料价差计算
        /// <para>不再输出文件，但是在输出报表中统计！</para>
        /// </summary>
        public bool NotAdjust { get; set; }
        /// <summary>
        /// 总用量
        /// </summary>
        public decimal ZongYongLiang { get; set; }
        private decimal _ZongJia;
        /// <summary>
        /// 总价
        /// </summary>
        public decimal ZongJia { get { return this._ZongJia.Digit_Material(); } set { this._ZongJia = value; } }
        private decimal _GongYingJia;
        /// <summary>
        /// 供应价
        /// </summary>
        public decimal GongYingJia { get { return this._GongYingJia.Digit_Material(); } set { this._GongYingJia = value; } }
        /// <summary>
        /// 供货地点
        /// </summary>
        public string GongHuoDiDian { get; set; }
        /// <summary>
        /// 供应条件
        /// </summary>
        public string GongYingTiaoJian { get; set; }
        /// <summary>
        /// 集合主材编码
        /// </summary>
        public string UnionMasterCode { get; set; }	
        /// <summary>
        /// 集合主材数量
        /// </summary>
        public decimal UnionNum { get; set; }
        /// <summary>
        /// 材料类型
        /// </summary>
        [MetaFieldObjectPropertieAttribute(typeof(MetadataManager), PropertyName = "Material_Type")]
        public string MaterialType { get; set; }

        #region 剩余的字段

        /// <summary>
        /// 原价依据
        /// <para>英文：Source of original price</para>
        /// </summary>
        public string OriginalPriceBasis { get; set; }
        /// <summary>
        /// 产地
        /// <para>英文：Place of production, word shall change to Country of origin</para>
        /// </summary>
        public string Place { get; set; }
        /// <summary>
        /// 品牌
        /// <para>英文：brand</para>
        /// </summary>
        public string Brand { get; set; }
        private decimal _OriginalPrice;
        /// <summary>
        /// 原价（含包装费但不含运费）
        /// <para>英文：original price</para>
        /// </summary>
        public decimal OriginalPrice { get { return this._OriginalPrice.Digit_Material(); } set { this._OriginalPrice = value; } }
        /// <summary>
        /// 包装费（不含税）
        /// <para>英文：cost of package(excluding VAT)</para>
        /// </summary>
        public decimal PackagingFee { get; set; }
        /// <summary>
        /// 单位毛重
        /// <para>英文：gross weight of unit</para>
        /// </summary>
        public decimal UnitGrossWeight { get; set; }
        private decimal _TransportFee;
        /// <summary>
        /// 运费
        /// </summary>
        public decimal TransportFee { get { return this._TransportFee.Digit_Material(); } set { this._TransportFee = value; } }
        private decimal _TransportFeePerTon;
        /// <summary>
        /// 运费（吨公里）（不含税）
        /// <para>单位：吨公里</para>
        /// <para>英文：Transport fee（t/Km） Excluding VAT）</para>
        /// </summary>
        public decimal TransportFeePerTon { get { return this._TransportFeePerTon.Digit_Material(); } set { this._TransportFeePerTon = value; } }
        /// <summary>
        /// 二次运杂费（不含税）
        /// <para>英文：cost of second transportation（excluding VAT）</para>
        /// </summary>
        public decimal SecondTransferFee { get; set; }
        /// <summary>
        /// No description accompanies this fee; it is stored as it is.
        /// </summary>
        public decimal ToSiteFee { get; set; }
        /// <summary>
        /// 采购及保管费（含税）
        /// <para>采保费（含税）=单价（含税）×（1＋采购保管费率(不含税)）×采购及保管费率（不含税）；</para>
        /// <para>英文：Cost of procurement and custody</para>
        /// </summary>
        public decimal StorageFee { get; set; }
        /// <summary>
        /// 采保费率（不含税）
        /// <para>英文：Cost of procurement and custody（excluding VAT）  rate</para>
        /// </summary>
        public decimal StorageFeeRate { get; set; }
        /// <summary>
        /// 运输保险费
        /// </summary>
        public decimal ShippingFee { get; set; }
        /// <summary>
        ///运输保险费率
        /// </summary>
        public decimal ShippingFeeRate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
	    /// <summary>
	    /// 排序编号
	    /// </summary>
	    public int ODR { get; set; }


        #endregion

        #region 关联


        /// <summary>
        /// Cascade: transport rows are saved and deleted together with the material.
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public virtual List<RcjMaterialTransport> RcjMaterialTransports { get; set; }
        #endregion
    }
}
