namespace AuditConversionNorUnit
{
    public partial class TAuditConversionNor
    {
        /// <summary>
        /// Runs, oldest first, each step CnvX_TO_Y whose version Y the file is older than and the program has; the
        /// conversion is written in the file's conversion history.
        /// </summary>
        protected internal override void FileNeedsConversion(Core.BuildVersion FileVersion, Core.BuildVersion AppVersion)
        {
            if (StepDue(FileVersion, AppVersion, 2020, 4))
                Cnv2020_1_TO_2020_4();
            if (StepDue(FileVersion, AppVersion, 2020, 7))
                Cnv2020_4_TO_2020_7();
            if (StepDue(FileVersion, AppVersion, 2021, 5))
                Cnv2020_7_TO_2021_5();
            if (StepDue(FileVersion, AppVersion, 2021, 7))
                Cnv2021_5_TO_2021_7();
            if (StepDue(FileVersion, AppVersion, 2021, 8))
                Cnv2021_7_TO_2021_8();
            InsertConversionHistory(AppStorageUnit, FileVersion, AppVersion);
        }
    }
}
