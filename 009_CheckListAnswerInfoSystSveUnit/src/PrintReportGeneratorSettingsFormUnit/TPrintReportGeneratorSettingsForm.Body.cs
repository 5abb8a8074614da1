using AuditReportGeneratorUnit;
using Borland.Vcl;

namespace PrintReportGeneratorSettingsFormUnit
{
    /// <summary>
    /// The report generator's settings dialog: the reports whose texts it takes (to the project manager, the letter to
    /// the board, the modified audit report) and whether it adds the summary of risks. Execute shows it and, when it is
    /// confirmed, shows the report generator's printout of the document in the preview.
    /// </summary>
    public partial class TPrintReportGeneratorSettingsForm
    {
        public partial class Meta
        {
            public static Meta Instance;
        }

        public TCheckBox ToPMCheckBox;
        public TCheckBox LetterToBoardCheckBox;
        public TCheckBox ToModifiedCheckBox;
        public TCheckBox SumOfRisksCheckBox;
        public TButton OkButton;
        public TButton CancelButton;

        public TPrintReportGeneratorSettingsForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        public TPrintReportGeneratorSettingsForm(System.ComponentModel.Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 a) : base(AOwner, Dummy, a)
        {
        }

        /// <summary>The settings the dialog's check boxes hold.</summary>
        public TReportGeneratorSettings GetSettings()
        {
            TReportGeneratorSettings Result = new TReportGeneratorSettings();
            Result.Statuses = TReportGeneratorStatuses.rgsNone;
            if (ToPMCheckBox.Checked)
                Result.Statuses |= TReportGeneratorStatuses.rgsToPM;
            if (LetterToBoardCheckBox.Checked)
                Result.Statuses |= TReportGeneratorStatuses.rgsLetterToBoard;
            if (ToModifiedCheckBox.Checked)
                Result.Statuses |= TReportGeneratorStatuses.rgsToModified;
            Result.SumOfRisksReport = SumOfRisksCheckBox.Checked;
            return Result;
        }

        /// <summary>
        /// Shows the dialog (every report and the summary of risks checked); when it is confirmed, shows the report
        /// generator's printout of the document in the preview. False when it is cancelled.
        /// </summary>
        public static bool Execute(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            TReportGeneratorSettings Settings;
            TPrintReportGeneratorSettingsForm Form = new TPrintReportGeneratorSettingsForm(null);
            try
            {
                Form.ToPMCheckBox.Checked = true;
                Form.LetterToBoardCheckBox.Checked = true;
                Form.ToModifiedCheckBox.Checked = true;
                Form.SumOfRisksCheckBox.Checked = true;
                if (Form.ShowModal() != TModalResult.mrOk)
                    return false;
                Settings = Form.GetSettings();
            }
            finally
            {
                Form.Free();
            }
            ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance(AppStorageUnit).Preview(new PrintReportGeneratorUnit.TPrintReportGenerator(AuditAppRes.Properties.Resources.PrintReportGeneratorSettingsForm_CreateReportHeader, AppStorageUnit, Settings));
            return true;
        }
    }
}
