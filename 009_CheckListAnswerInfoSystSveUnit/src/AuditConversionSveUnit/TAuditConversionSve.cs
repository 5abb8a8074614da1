using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace AuditConversionSveUnit
{
    /// <summary>
    /// The conversion of Swedish audit files written by an earlier version of the program: the balance sheet is brought to
    /// the row manager template of 2021.2 (TUpdateBalanceSheet2021_2) and of 2024.1 (TUpdateBalanceSheet2024_1), each for
    /// a file older than that version when the program has it; the conversion is written in the file's conversion history.
    /// </summary>
    [TUnitName("AuditConversionSveUnit")]
    public partial class TAuditConversionSve : AuditConversionUnit.TAuditConversion
    {
        [System.CLSCompliant(false)]
        [ComVisible(false)]
        new public partial class Meta : AuditConversionUnit.TAuditConversion.MetaTAuditConversion
        {
            public static new Meta Instance;

            public Meta() : base()
            {
                FInstanceTypeHandle = typeof(TAuditConversionSve).TypeHandle;
                FClassParent = AuditConversionUnit.TAuditConversion.MetaTAuditConversion.Instance;
            }

            static Meta()
            {
                Instance = new Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TAuditConversionSve).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return new TAuditConversionSve();
            }
        }

        protected internal override void FileNeedsConversion(Core.BuildVersion FileVersion, Core.BuildVersion AppVersion)
        {
            AuditStorageUnit.TAuditStorageUnit Storage = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
            AccountRows.TDataRowManager BalanceSheet = Storage.BalanceSheetDataRowManager;
            if (BalanceSheet != null)
            {
                if (StepDue(FileVersion, AppVersion, 2021, 2))
                    UpdateBalanceSheet2021_2Unit.TUpdateBalanceSheet2021_2.Execute(Storage, BalanceSheet);
                if (StepDue(FileVersion, AppVersion, 2024, 1))
                    UpdateBalanceSheet2024_1Unit.TUpdateBalanceSheet2024_1.Execute(Storage, BalanceSheet);
            }
            InsertConversionHistory(Storage, FileVersion, AppVersion);
        }
    }
}
