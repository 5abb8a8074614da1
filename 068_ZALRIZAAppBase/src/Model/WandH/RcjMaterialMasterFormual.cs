/*
 * Maps one formula variable row of RCJ_MaterialMasterFormual. Each row has a field name, code,
 * name and formula text, plus flat and mathematical forms, and flags for visibility, formula use
 * and end user. Rows form a tree through PID via IIdPid and are ordered through IODR.
 */
using System.Diagnostics;
using SQLite;
using ZALRIZA.AppBase.Common;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.WandH
{
    [DebuggerDisplay("{Name}")]
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/RCJ/", "Material.masterFormual.grid.xaml", null)]
    [Table("RCJ_MaterialMasterFormual")]
    public class RcjMaterialMasterFormual : FrameCore.AModel, IIdPid, IODR
    {
        public string Template_ID { get; set; }

        public string PID { get; set; }

        /// <summary>
        /// 数据库存储字段
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// 变量编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 中文名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 公式
        /// </summary>
        public string Formula { get; set; }
        /// <summary>
        /// 可给编制者
        /// </summary>
        public bool Visible { get; set; }

        /// <summary>
        /// 使用公式
        /// </summary>
        public bool UseFormula { get; set; }

        /// <summary>
        /// 制定编制者
        /// </summary>
        public bool EndUser { get; set; }

        /// <summary>
        /// 拍平公式
        /// </summary>
        public string FlatFormula { get; set; }
        /// <summary>
        /// 数学公式
        /// </summary>
        public string MathematicalFormula { get; set; }


        public int ODR { get; set; }

        /// <summary>
        /// ODR is the order that IODR requires, while ODRInChilds and Level are separate values.
        /// Nothing here keeps the three consistent, so whatever builds the tree must set them.
        /// </summary>
        public int ODRInChilds { get; set; }

        public int Level { get; set; }
    }
}
