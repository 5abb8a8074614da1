using System;
using System.Diagnostics;

namespace ExecuteExternalUnit
{
    public static partial class TExecuteExternal
    {
        /// <summary>
        /// The shell's verb (Operation: "Open", "print" ...) on the file, with Parameters, in Directory; true when the
        /// program registered for it was started.
        /// </summary>
        public static bool CYVEVIAShellExecute(IntPtr Handle, string Operation, string FileName, string Parameters, string Directory, int ShowCmd)
        {
            try
            {
                StartProcess(new ProcessStartInfo(FileName, Parameters ?? "") { UseShellExecute = true, Verb = Operation ?? "", WorkingDirectory = Directory ?? "" });
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Puts the external documents into the PDF file in place of the pages whose notes name them, through the
        /// IMergeExternalPdf the program registers (with none registered the file stays as it is). False when the merge
        /// failed, ErrorMessage telling why ("" else).
        /// </summary>
        public static bool ConvertAnnotationInPdfToExternalDocuments(string FileName, out string ErrorMessage)
        {
            ErrorMessage = "";
            IMergeExternalPdf Merger = (IMergeExternalPdf)DelphiUnityUnit.TDelphiUnity.GetInstance().Resolve(typeof(IMergeExternalPdf));
            return Merger == null || Merger.MergePdf(FileName, out ErrorMessage);
        }
    }
}
