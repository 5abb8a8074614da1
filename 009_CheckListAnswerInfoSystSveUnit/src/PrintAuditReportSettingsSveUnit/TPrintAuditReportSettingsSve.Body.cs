using AuditPrint;
using BaseAppStorageUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using ReportTypesUnit;

namespace PrintAuditReportSettingsSveUnit
{
    /// <summary>
    /// The printout of the audit report's settings (the Swedish audit report data): the company form, the content options
    /// it allows (an "X" before the option chosen), the signing place and date and the signers. Its class reference prints it.
    /// </summary>
    public partial class TPrintAuditReportSettingsSve
    {
        /// <summary>What the body's parts share: the printout printed into and the report data's address.</summary>
        internal struct PrintBodyContentFrame
        {
            public TAuditMvPrintout Report;
            public string BasicAddress;
        }

        public TPrintAuditReportSettingsSve(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        public partial class Meta
        {
            public static new Meta Instance;
        }

        static TMd Field(ref PrintBodyContentFrame Frame, string Id)
        {
            return Frame.Report.MM.GetModelWithAddress(Frame.BasicAddress + "/" + Id);
        }

        /// <summary>The field's value as text ("" when the report data has no such field).</summary>
        internal static string ValueString(ref PrintBodyContentFrame Frame, string Id)
        {
            TMd Model = Field(ref Frame, Id);
            return Model == null ? "" : Model.ValueAsString();
        }

        static void PrintOption(ref PrintBodyContentFrame Frame, bool Chosen, double XPos, string Caption, bool EndRow)
        {
            string Font = AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal);
            if (Chosen)
                Frame.Report.TextPrint("X", XPos, Font, TTabAlignment.taLeft);
            Frame.Report.TextPrint(Caption, XPos + 5, Font, TTabAlignment.taLeft);
            if (EndRow)
                Frame.Report.NewRow(TRowSpacing.rsNormal);
        }

        /// <summary>The option at XPos, marked when the yes/no field is set; EndRow ends the row after it.</summary>
        internal static void ElementSveAuthor(ref PrintBodyContentFrame Frame, string Id, double XPos, string Caption, bool EndRow)
        {
            TBoolMd Model = Field(ref Frame, Id) as TBoolMd;
            PrintOption(ref Frame, Model != null && Model.Value, XPos, Caption, EndRow);
        }

        /// <summary>The other choice of the yes/no field at XPos, marked when the field is not set.</summary>
        internal static void ElementSveAuthorAlternative(ref PrintBodyContentFrame Frame, string Id, double XPos, string Caption, bool EndRow)
        {
            TBoolMd Model = Field(ref Frame, Id) as TBoolMd;
            PrintOption(ref Frame, Model != null && !Model.Value, XPos, Caption, EndRow);
        }
    }
}
