using System.IO;
using CYVEVIAMessagesUnit;

namespace AuditFormMdUnit
{
    public partial class TAuditFormMd
    {
        /// <summary>
        /// Writes the structure of the document's models (the whole model tree as the document's file keeps it, an
        /// "xml-model-manager" element) to MvXmlStructure.xml in the folder for temporary files, tells the user where, and
        /// answers the file's name; "" (with the error shown) when there is no document.
        /// </summary>
        public static string DumpModelToFile(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
        {
            if (AuditStorageUnit == null || AuditStorageUnit.ModelManager.Model == null)
            {
                TMEPMessages.ErrMsg(TErrMsgKind.emsgError, 0, "There is no document whose models can be written.");
                return "";
            }
            string FileName = Path.Combine(CyveviaSystemUtils.TFileUtils.GetTempPath(), "MvXmlStructure.xml");
            MvModelUnit.TModelManager.SaveModelToFile(null, FileName, AuditStorageUnit.ModelManager.Model);
            TMEPMessages.ErrMsg(TErrMsgKind.emsgInfo, 0, "The model structure is written to " + FileName);
            return FileName;
        }
    }
}
