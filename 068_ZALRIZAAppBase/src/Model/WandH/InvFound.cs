/*
 * Maps one component of a bill line to INV_Found. It holds a foreign key back to its InvDetail and
 * a cascading list of InvFoundItem resource rows beneath it. Amount and Price are stored and
 * returned without rounding, unlike the rounded getters on InvDetail and InvFoundItem. The IFound
 * members expose the same parent and children through interface types. CalculateData is kept out
 * of both the table and JSON, so it only carries calculation state in memory.
 */
using Newtonsoft.Json;
using SQLite;
using SQLiteNetExtensions.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Common.Calculate;

using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Core.Config;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.WandH
{
    [TemplateAttribute("pack://application:,,,/Module.JalleRix;component/Resource/Template/Inventory/", "InvFound.grid.xaml", null)]
    [Table("INV_Found")]
    public class InvFound : AModel, IFound
    {
        /// <summary>
        /// These backing fields apply no rounding, so Amount and Price read back exactly as
        /// assigned; only Unit transforms its input.
        /// </summary>
        private string _Unit;
        private decimal _Amount;
        private decimal _Price;

        /// <summary>
        /// 清单表ID
        /// </summary>
        [ForeignKey(typeof(InvDetail))]
        public string INV_Detail_ID { get; set; }

        /// <summary>
        /// 取费ID
        /// <para>可以没有</para>
        /// </summary>
        [MetaFieldAttribute(typeof(Fee), ValueMember = "DIC_Code", DisplayMember = "Name", AlwaysQuerySource = true)]
        public string FetchFeeID { get; set; }

        public string FoundationCode { get; set; }


        /// <summary>
        /// 名称
        /// </summary>
        [AlriVik.Common.Attribute.NotNull]
        public string Name { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [AlriVik.Common.Attribute.NotNull]
        public string Unit { get { return this._Unit; } set { this._Unit = value?.Replace("m2", "m²").Replace("m3", "m³"); } }

       
        /// <summary>
        /// 工程量=清单输出工程量*材料量系数（直接给业委会提交关于优化定额用）
        /// </summary>
        public decimal Amount
        {
            get
            {
                return this._Amount;
            }
            set
            {
                this._Amount = value;
            }
        }

        /// <summary>
        /// 实际单价
        /// </summary>
        public decimal Price
        {
            get
            {
                return this._Price;
            }
            set
            {
                this._Price = value;
            }
        }


        /// <summary>
        /// 装置费
        /// </summary>
        [Obsolete("确认有用到？")]
        public decimal SubPrice { get; set; }
        /// <summary>
        /// 人工总用量
        /// </summary>
        [Obsolete("确认有用到？")]
        public decimal ManualNum { get; set; }
        /// <summary>
        /// 材料总用量
        /// </summary>
        [Obsolete("确认有用到？")]
        public decimal MaterialNum { get; set; }
        /// <summary>
        /// 机械总用量
        /// </summary>
        [Obsolete("确认有用到？")]
        public decimal MachineNum { get; set; }
        /// <summary>
        /// 备链
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 排序号
        /// </summary>
        public int ODR { get; set; }

        /// <summary>
        /// 施工队伍
        /// </summary>
        public string Teams { get; set; }

        /// <summary>
        /// 海拔
        /// </summary>
        public decimal AltitudeModulus { get; set; }

        /// <summary>
        /// 驱动力使用情况
        /// </summary>
        public string ShiGongFangFa { get; set; }

        #region 关联

        /// <summary>
        /// Pairs with INV_Detail_ID; SQLiteNetExtensions fills it from that key when relations are
        /// loaded.
        /// </summary>
        [ManyToOne]
        public virtual InvDetail Parent { get; set; }

        /// <summary>
        /// CascadeOperation.All makes SQLiteNetExtensions carry inserts, reads and deletes of this
        /// component through to its InvFoundItem rows.
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public virtual List<InvFoundItem> Childs { get; set; }

        #endregion


        /// <summary>
        /// Neither a column nor serialized, so the value is lost whenever the row is reloaded from
        /// the database or round-tripped through JSON.
        /// </summary>
        [Ignore]
        [JsonIgnore]
        public CalculateData CalculateData { get; set; }


        #region IFound Members

        /// <summary>
        /// Returns the typed InvDetail parent boxed as object, so interface callers must cast it
        /// back.
        /// </summary>
        object IFound.Parent
        {
            get
            {
                return this.Parent;
            }
        }

        List<IFoundItem> IFound.Childs
        {
            get
            {
                // Cast plus ToList builds a new list on every read, so adding to or removing from
                // the result does not change Childs; with Childs null, Enumerable.Cast throws
                // ArgumentNullException.
                return this.Childs.Cast<IFoundItem>().ToList();
            }
        }
        #endregion
    }
}
