namespace AuditBasicUnit
{
    public partial class TAuditBasic
    {
        /// <summary>
        /// The file a document without one is saved to: in the save folder, named for the company ("Revision" while the
        /// document names none), with the audit files' extension ".wka".
        /// </summary>
        public static string GetDefaultWkaFileName(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
        {
            string Name = CompDataUnit.TCompData.GetFirmName(AuditStorageUnit).Trim();
            foreach (char C in System.IO.Path.GetInvalidFileNameChars())
                Name = Name.Replace(C, '_');
            if (Name == "")
                Name = "Revision";
            return RePaths.Units.RePaths.GetSavePath(true, false) + Name + ".wka";
        }
    }
}
