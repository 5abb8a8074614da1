using MvModelUnit;

namespace RiskFrameUnit
{
    public partial class TRisk_Frame
    {
        /// <summary>Takes away the inherent risks of every form of the document and blanks their control risk.</summary>
        public static void EmptyRiscs(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            AuditFormHelperUnit.TAuditFormHelper.CallbackOnAllForms(AppStorageUnit, Form =>
            {
                RemoveInherentRiskWhen(Form, true, true);
                RemoveControlRisk(Form);
            });
        }

        /// <summary>
        /// Deletes the form's inherent risk rows marked as special risk (IfSpecialRisk) and those not marked
        /// (IfNotSpecialRisk).
        /// </summary>
        public static void RemoveInherentRiskWhen(TMd Form, bool IfSpecialRisk, bool IfNotSpecialRisk)
        {
            TGridMd Grid = Form.FindModel(cInherentRiskGrid, false) as TGridMd;
            if (Grid == null)
                return;
            for (int Row = Grid.RowCount() - 1; Row >= 0; Row--)
            {
                TBoolMd Special = Grid.GetCell(cSpecialRisk, Row) as TBoolMd;
                bool IsSpecial = Special != null && Special.Value;
                if (IsSpecial ? IfSpecialRisk : IfNotSpecialRisk)
                    Grid.DeleteRow(Row);
            }
        }

        /// <summary>Blanks the form's control risk.</summary>
        public static void RemoveControlRisk(TMd Form)
        {
            TStrMd ControlRisk = Form.FindModel(cControlRisk, false) as TStrMd;
            if (ControlRisk != null)
                ControlRisk.Value = "";
        }

        /// <summary>Gives the form a control risk (empty) when it has none.</summary>
        public static void EstablishControlRiskMd(TMd Form)
        {
            if (Form.FindModel(cControlRisk, false) == null)
                Form.AddModel(new TStrMd(cControlRisk, ""), true);
        }
    }
}
