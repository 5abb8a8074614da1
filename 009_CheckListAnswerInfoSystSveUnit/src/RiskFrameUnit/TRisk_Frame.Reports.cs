using MvModelUnit;

namespace RiskFrameUnit
{
    public partial class TRisk_Frame
    {
        /// <summary>Adds the form's control risk (its "control-risk" text) to the form's page of an own report, as a note without report flags.</summary>
        public static void AddOwnReportData(AuditFormMdUnit.TAuditFormMd Form, ReTypes.TOwnReportOptions ReportOptions, PrintOwnReportUnit.TOwnReportPage ReportPage)
        {
            if (Form.FindModel(cControlRisk, false) is TStrMd)
                ReportPage.AddNoteCb3(cControlRisk, Form, cControlRisk, new string[0], ReTypes.TReportIncludeNCOption.ncNotes, ReportOptions.Options);
        }

        /// <summary>Gives the report generator the form's risks: each inherent risk (special or not, with its posts and account claims) and its control risk, under the form's caption.</summary>
        public static void GetAllRisksToReport(AuditFormMdUnit.TAuditFormMd Form, AuditReportGeneratorUnit.TReportGeneratorData Data)
        {
            if (Data.Header == "")
                Data.Header = Form.ItemMd != null ? Form.ItemMd.Caption : Form.Id;
            TGridMd Grid = Form.FindModel(cInherentRiskGrid, false) as TGridMd;
            for (int Row = 0; Grid != null && Row < Grid.RowCount(); Row++)
                Data.Risks.Add(new AuditReportGeneratorUnit.TReportGeneratorRisk
                {
                    Kind = CellBool(Grid, cSpecialRisk, Row) ? AuditReportGeneratorUnit.TReportGeneratorRiskKind.rgrkSpecial : AuditReportGeneratorUnit.TReportGeneratorRiskKind.rgrkNormal,
                    Text = Cell(Grid, cNotation, Row),
                    Posts = Cell(Grid, cPostConnections, Row),
                    AccountClaimRefs = Cell(Grid, cAccountClaimConnections, Row)
                });
            TStrMd ControlRisk = Form.FindModel(cControlRisk, false) as TStrMd;
            if (ControlRisk != null && ControlRisk.Value != "")
                Data.Risks.Add(new AuditReportGeneratorUnit.TReportGeneratorRisk { Kind = AuditReportGeneratorUnit.TReportGeneratorRiskKind.rgrkControl, Text = ControlRisk.Value });
        }
    }
}
