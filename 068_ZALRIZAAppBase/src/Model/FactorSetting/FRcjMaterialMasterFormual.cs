/*
 * Maps one row of RCJ_Material_MasterFormual through sqlite-net: a named field with a formula,
 * flags for visibility, formula use and end-user access, and ordering data. Its PID and ODR
 * properties sit alongside the IIdPid and IODR interfaces it implements.
 */
using SQLite;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.FactorSetting
{
    [Table("RCJ_Material_MasterFormual")]
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/FactorSetting/", "MaterialFormual.grid.xaml", null)]
    public class FRcjMaterialMasterFormual : AModel, IIdPid, IODR
    {
        public string PID { get; set; }
        public string Template_ID { get; set; }
        public string FieldName { get; set; }
        public string Code { get; set; }

        public string Name { get; set; }
        public string Formula { get; set; }
        public bool Visible { get; set; }
        public bool UseFormula { get; set; }
        public bool EndUser { get; set; }

        public string Remark { get; set; }

        public int ODR { get; set; }
        /// <summary>
        /// ODRInChilds and Level are plain stored columns that nothing here computes, so code
        /// building the tree must keep them consistent with PID and ODR.
        /// </summary>
        public int ODRInChilds { get; set; }
        public int Level { get; set; }
    }
}
