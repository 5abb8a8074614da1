namespace CountrySpecificBaseUnit
{
    public partial class TBaseCountrySpecific
    {
        /// <summary>
        /// The country's default word-processor template archive: the program's own (WWSYSTEM) archive of the lowest
        /// number in the program folder, its file and template type; false when there is none.
        /// </summary>
        public virtual bool GetDefaultWpTemplateArchive(out string aFileName, out string aTemplateType)
        {
            aFileName = "";
            aTemplateType = "";
            int Lowest = int.MaxValue;
            foreach (string FileName in System.IO.Directory.GetFiles(CyveviaSystemTypes.TMEPGlobal.ProgramPath, "WWSYSTEM.*"))
            {
                int Number;
                if (int.TryParse(System.IO.Path.GetExtension(FileName).TrimStart('.'), out Number) && Number < Lowest)
                {
                    Lowest = Number;
                    aFileName = FileName;
                }
            }
            if (aFileName == "")
                return false;
            AuditWpTemplateArchiveUnit.TBaseWpTemplateArchive Archive = new AuditWpTemplateArchiveUnit.TBaseWpTemplateArchive();
            Archive.LoadMetadata(aFileName);
            aTemplateType = Archive.Metadata.TemplateType;
            return true;
        }
    }
}
