namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        string FFileAppVersion = "";

        /// <summary>The program version the models read last were written with ("" before any were read).</summary>
        public string FileAppVersion
        {
            get { return FFileAppVersion; }
        }

        /// <summary>The document's models were read from a file (its manager's OnManagerLoaded): the version they were written with is kept.</summary>
        internal void ModelsLoaded(MvModelUnit.TModelManager Sender, string AppVersion, string FileAppVersion)
        {
            FFileAppVersion = FileAppVersion ?? "";
        }

        /// <summary>
        /// After a file was read: a file of an earlier program version is converted to the program's version, first its
        /// models by the conversion list (TAuditConversion's RunCnvFile), then by the country's conversion that the program
        /// registers as TAuditConversion (TDelphiUnity); a file of the program's version is given the country's
        /// SameVersion, a file of a later version is left as it is. Nothing is done without the application object or a
        /// version of the file; a converted document is changed (not saved yet).
        /// </summary>
        public void ConvertReadFile()
        {
            string AppVersionText = AppVersion;
            if (AppVersionText == "" || FFileAppVersion == "")
                return;
            Core.BuildVersion FileVersion = new Core.BuildVersion(-1, -1, -1, -1);
            Core.BuildVersion ProgramVersion = new Core.BuildVersion(-1, -1, -1, -1);
            try
            {
                FileVersion.ParseVersion(FFileAppVersion);
                ProgramVersion.ParseVersion(AppVersionText);
            }
            catch (System.FormatException)
            {
                return;
            }
            FileVersion.TruncRelease();
            ProgramVersion.TruncRelease();
            bool Older = FileVersion.Compare(ProgramVersion) == Core.BuildVersionCompareResult.LessThan;
            if (Older)
                AuditConversionUnit.TAuditConversion.MetaTAuditConversion.Instance.RunCnvFile(this, AppVersionText, FFileAppVersion);
            AuditConversionUnit.TAuditConversion Conversion = DelphiUnityUnit.TDelphiUnity.GetInstance().Resolve(typeof(AuditConversionUnit.TAuditConversion)) as AuditConversionUnit.TAuditConversion;
            if (Conversion != null)
            {
                Conversion.InitCnv(FileVersion, this);
                Conversion.DoneCnv();
            }
            if (Older)
                AnythingChanged = true;
        }
    }
}
