namespace AuditConversionDanUnit
{
    public partial class TAuditConversionDan
    {
        /// <summary>
        /// Runs, oldest first, the steps from the file's version to the program's: the word-processor documents of the
        /// Win32 program (before 2014.1), then each CnvX_TO_Y whose version Y the file is older than; the conversion is
        /// written in the file's conversion history.
        /// </summary>
        protected internal override void FileNeedsConversion(Core.BuildVersion FileVersion, Core.BuildVersion AppVersion)
        {
            if (StepDue(FileVersion, AppVersion, 2014, 1))
                Dan2014_1_ConvertWpModelsFromWin32IntoNET(AppStorageUnit);
            if (StepDue(FileVersion, AppVersion, 2020, 2))
                Cnv2020_1_TO_2020_2();
            if (StepDue(FileVersion, AppVersion, 2020, 7))
                Cnv2020_3_TO_2020_7();
            if (StepDue(FileVersion, AppVersion, 2021, 1))
                Cnv2020_7_TO_2021_1();
            if (StepDue(FileVersion, AppVersion, 2021, 5))
                Cnv2021_1_TO_2021_5();
            if (StepDue(FileVersion, AppVersion, 2021, 6))
                Cnv2021_5_TO_2021_6();
            if (StepDue(FileVersion, AppVersion, 2021, 7))
                Cnv2021_6_TO_2021_7();
            if (StepDue(FileVersion, AppVersion, 2021, 8))
                Cnv2021_7_TO_2021_8();
            InsertConversionHistory(AppStorageUnit, FileVersion, AppVersion);
        }
    }
}
