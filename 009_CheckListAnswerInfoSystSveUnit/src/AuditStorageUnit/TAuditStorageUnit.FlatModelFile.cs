using System.IO;
using System.Text;
using MvModelUnit;

namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        /// <summary>
        /// Writes the document's models flat, a line a model ("address;class;value": its address, its class and, for a
        /// field, its value text), in the order of the model tree, to FlatMvModel.txt in the folder for temporary files;
        /// tells the user where and answers the file's name.
        /// </summary>
        public string GenerateFlatModelFile()
        {
            StringBuilder Text = new StringBuilder();
            if (ModelManager.Model != null)
                WriteFlat(ModelManager.Model, Text);
            string FileName = Path.Combine(CyveviaSystemUtils.TFileUtils.GetTempPath(), "FlatMvModel.txt");
            File.WriteAllText(FileName, Text.ToString(), Encoding.UTF8);
            CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgInfo, 0, "The flat model file is written to " + FileName);
            return FileName;
        }

        static void WriteFlat(TMd Md, StringBuilder Text)
        {
            Text.Append(Md.GetAddress().GetAsString()).Append(';').Append(Md.GetType().Name).Append(';');
            if (Md is TFldMd)
                Text.Append(Md.ValueAsString().Replace("\r", "\\r").Replace("\n", "\\n"));
            Text.AppendLine();
            for (int I = 0; I < Md.ModelCount(); I++)
                WriteFlat(Md.GetModel(I), Text);
        }
    }
}
