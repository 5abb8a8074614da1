using System;
using System.Diagnostics;
using System.IO;
using System.Text;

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
        /// Writes the text annotations (notes) of the PDF file as external documents: a CSV file beside it (FileName with
        /// .csv), a line for each note with its page, title and text. False when the PDF could not be read; CsvFilePath is
        /// the CSV file either way.
        /// </summary>
        public static bool ConvertAnnotationInPdfToExternalDocuments(string FileName, out string CsvFilePath)
        {
            CsvFilePath = Path.ChangeExtension(FileName, ".csv");
            try
            {
                StringBuilder Csv = new StringBuilder();
                using (PdfSharp.Pdf.PdfDocument Document = PdfSharp.Pdf.IO.PdfReader.Open(FileName, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                    for (int P = 0; P < Document.Pages.Count; P++)
                        foreach (PdfSharp.Pdf.Annotations.PdfAnnotation Annotation in Document.Pages[P].Annotations)
                            if (Annotation.Elements.GetName("/Subtype") == "/Text")
                                Csv.AppendLine((P + 1) + ";\"" + Annotation.Title.Replace("\"", "\"\"") + "\";\"" + Annotation.Contents.Replace("\"", "\"\"") + "\"");
                File.WriteAllText(CsvFilePath, Csv.ToString(), Encoding.UTF8);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
