/*
 * Formula node for materials, carrying PID, ODR, ODRInChilds and Level for IIdPid and IODR. Each
 * node pairs FieldName, Code and Name with Formula and two more formula strings, plus Visible,
 * UseFormula and EndUser flags.
 */
using ZALRIZA.AppBase.FrameCore;

namespace ZALRIZA.AppBase.Model.Report
{
    public class RcjMaterialMasterFormual : AModel, IIdPid, IODR
    {
        public string PID { get; set; }
        public string FieldName { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Formula { get; set; }
        public bool Visible { get; set; }
        public bool UseFormula { get; set; }
        public bool EndUser { get; set; }
        public string FlatFormula { get; set; }
        public string MathematicalFormula { get; set; }

        public int ODR { get; set; }
        public int ODRInChilds { get; set; }
        public int Level { get; set; }
    }
}
