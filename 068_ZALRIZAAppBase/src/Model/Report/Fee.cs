/*
 * Report-side fee record that pairs a fee's dictionary and template keys with labelled report
 * columns. Its three coefficient fields are plain strings, stored exactly as assigned. Its FeeItem
 * children sit in FeeDetails, and each one points back through FeeItem.Fee_ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLiteNetExtensions.Attributes;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.Report
{
    public class Fee : AModel
    {
        public string DIC_Code { get; set; }
        public string Template_ID { get; set; }

        [ReportField("名称")]
        public string Name { get; set; }

        [ReportField("人工系数")]
        public string RGModulus { get; set; }

        [ReportField("材料系数")]
        public string CLModulus { get; set; }

        [ReportField("机械系数")]
        public string JXModulus { get; set; }

        [ReportField("类型")]
        public string Type { get; set; }

        [ReportField("打印")]
        public bool Print { get; set; }

        [ReportField("备注")]
        public string Memo { get; set; }

        [ReportField("序号")]
        public int ODR { get; set; }
        /// <summary>
        /// CascadeOperation.All lets SQLiteNetExtensions' recursive read, insert and delete calls
        /// carry this list along with its parent Fee.
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public virtual List<FeeItem> FeeDetails { get; set; }
    }
}
