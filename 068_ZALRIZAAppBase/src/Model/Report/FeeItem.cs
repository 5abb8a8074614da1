/*
 * One fee line under a report Fee, tied to its parent by Fee_ID and reachable back through the Fee
 * navigation. Besides formula, unit and ratio values, it carries PID, ODR, ODRInChilds and Level
 * for IIdPid and IODR. Two of its fields take their choice lists from named MetadataManager
 * properties.
 */
using SQLite;
using SQLiteNetExtensions.Attributes;
using System;
using ZALRIZA.AppBase.Common.Core.Config;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;


namespace ZALRIZA.AppBase.Model.Report
{
    public class FeeItem : AModel, IIdPid, IODR
    {
        /// <summary>
        /// Column fixes the stored name as Fee_ID. SQLiteNetExtensions matches this ForeignKey when
        /// filling Fee.FeeDetails and the Fee navigation below.
        /// </summary>
        [ForeignKey(typeof(Fee)), Column("Fee_ID")]
        public string Fee_ID { get; set; }
        public string Template_ID { get; set; }
        public string DIC_Code { get; set; }
        /// <summary>
        /// This NotNull attribute comes from AlriVik, not from SQLite, so it is checked by the app
        /// layer.
        /// </summary>
        [AlriVik.Common.Attribute.NotNull]
        public string Name { get; set; }
        public string PID { get; set; }
        public string Code { get; set; }

        public string Formula { get; set; }

        public string Unit { get; set; }

        [Obsolete("多余了")]
        public decimal RatioBG { get; set; }
        public string RatioFormula { get; set; }

        /// <summary>
        /// 比例
        /// </summary>
        public decimal Ratio { get; set; }

        /// <summary>
        /// Stored as a long; the GljTypeToMaterSource list supplies Code as the stored value and
        /// Name as the shown text.
        /// </summary>
        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "GljTypeToMaterSource", ValueMember = "Code", DisplayMember = "Name")]
        public long FreeBase { get; set; }

        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "FeeItem_Print")]
        public string Print { get; set; }

        public int ODR { get; set; }
        public int ODRInChilds { get; set; }

        public int Level { get; set; }
        public string FormulaCode { get; set; }
        public string FormulaExpression { get; set; }
        public string Memo { get; set; }
        [ManyToOne]
        public virtual Fee Fee { get; set; }
    }
}
