// Stand-in for PdfExtDoc.MergePdf: the base of the PDF merge jobs (input file, output file, Execute, ErrMsg).
using System;
using System.IO;
using System.Text;

namespace PdfExtDoc
{
    public abstract class MergePdf
    {
        protected readonly string FInFileName;
        protected readonly string FOutFileName;

        protected MergePdf(string InFileName, string OutFileName)
        {
            FInFileName = InFileName;
            FOutFileName = OutFileName;
        }

        /// <summary>Empty after a job that went through; else why it did not.</summary>
        public string ErrMsg { get; protected set; } = "";

        public abstract void Execute();

        /// <summary>Empty when the file is a PDF document, else the reason it is not.</summary>
        protected static string CheckPdf(string FileName)
        {
            if (!File.Exists(FileName))
                return "File not found: " + FileName;
            byte[] Header = new byte[5];
            int Read;
            using (FileStream Stream = File.OpenRead(FileName))
                Read = Stream.Read(Header, 0, Header.Length);
            if (Read < Header.Length || Encoding.ASCII.GetString(Header) != "%PDF-")
                return "Not a PDF document: " + FileName;
            return "";
        }
    }
}
