namespace AuditConversionUnit
{
    public partial class TAuditConversion
    {
        /// <summary>
        /// Whether the conversion step to the version Major.Minor is to run: the file is older than that version and the
        /// program has it (a step of a later version than the program's is not run).
        /// </summary>
        protected internal static bool StepDue(Core.BuildVersion FileVersion, Core.BuildVersion AppVersion, int Major, int Minor)
        {
            Core.BuildVersion Step = new Core.BuildVersion(Major, Minor);
            return FileVersion.Compare(Step) == Core.BuildVersionCompareResult.LessThan
                && AppVersion.Compare(Step) != Core.BuildVersionCompareResult.LessThan;
        }
    }
}
