/*
 * Fee record in the FEE_Fee table, edited through the grid template in its Template attribute, and
 * owning its FeeItem rows through a cascading one-to-many list. DIC_Code falls back to ID. The
 * three coefficient setters rewrite any assigned value into "*" followed by digits.
 */
using SQLite;
using SQLiteNetExtensions.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.WandH
{
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/Fee/", "Fee.grid.xaml", null)]
    [Table("FEE_Fee")]
    public class Fee : AModel
    {
        private string _DIC_Code;

        /// <summary>
        /// Returns the stored code, or ID while none is set; assigning null brings the fallback
        /// back.
        /// </summary>
        public string DIC_Code { get { return _DIC_Code ?? ID; } set { _DIC_Code = value; } }
        public string Template_ID { get; set; }

        [Field(DisplayName = "名称"), AlriVik.Common.Attribute.NotNull("请输入名称")]
        public string Name { get; set; }

        private string _RGModulus;

        [Field(DisplayName = "人工系数")]
        public string RGModulus
        {
            get { return _RGModulus; }
            set
            {
                // Keeps only the first run of digits, or "1" if there is none: "3" and "*3" both
                // store "*3", and "abc" or null store "*1", so setting back a value that was read
                // keeps it stable. The getter returns null until the first set. CLModulus and
                // JXModulus follow the same rule.
                _RGModulus = "*" + (Regex.IsMatch(value ?? "", @"\d+") ? Regex.Match(value, @"\d+").Value : "1");
            }
        }
        private string _CLModulus;

        [Field(DisplayName = "材料系数")]
        public string CLModulus
        {
            get { return _CLModulus; }
            set
            {
                _CLModulus = "*" + (Regex.IsMatch(value ?? "", @"\d+") ? Regex.Match(value, @"\d+").Value : "1");
            }
        }
        private string _JXModulus;

        [Field(DisplayName = "机械系数")]
        public string JXModulus
        {
            get { return _JXModulus; }
            set
            {
                _JXModulus = "*" + (Regex.IsMatch(value ?? "", @"\d+") ? Regex.Match(value, @"\d+").Value : "1");
            }
        }
        [MetaFieldObjectPropertie(typeof(Common.Core.Config.MetadataManager), DisplayName = "类型", PropertyName = "Fee_Type")]
        public string Type { get; set; }

        [Field(DisplayName = "打印")]
        public bool Print { get; set; }
        [Field(DisplayName = "备注")]
        public string Memo { get; set; }

        public int ODR { get; set; }
        /// <summary>
        /// CascadeOperation.All carries FeeItems along in SQLiteNetExtensions' recursive
        /// operations.
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public virtual List<FeeItem> FeeItems { get; set; }
    }
}
