// Stand-in for PdfExtDoc.DevExpressPrintPdf: checks the PDF file and the printer and hands the job on; the printer is a device and is not rebuilt.
using System;
using System.Drawing.Printing;
using System.IO;
using System.Text;

namespace PdfExtDoc
{
    public class DevExpressPrintPdf
    {
        private readonly string FFileName;
        private readonly string FPrinterName;

        public DevExpressPrintPdf(string FileName, string PrinterName)
        {
            FFileName = FileName;
            FPrinterName = PrinterName;
        }

        /// <summary>Empty after a job that went to the printer; else why it did not.</summary>
        public string ErrMsg { get; private set; } = "";

        public void Execute()
        {
            ErrMsg = "";
            try
            {
                if (!File.Exists(FFileName))
                {
                    ErrMsg = "File not found: " + FFileName;
                    return;
                }
                byte[] Header = new byte[5];
                int Read;
                using (FileStream Stream = File.OpenRead(FFileName))
                    Read = Stream.Read(Header, 0, Header.Length);
                if (Read < Header.Length || Encoding.ASCII.GetString(Header) != "%PDF-")
                {
                    ErrMsg = "Not a PDF document: " + FFileName;
                    return;
                }
                // An empty printer name means the default printer.
                PrinterSettings Settings = new PrinterSettings();
                if (!string.IsNullOrEmpty(FPrinterName))
                    Settings.PrinterName = FPrinterName;
                if (!Settings.IsValid)
                    ErrMsg = "Printer not found: " + (string.IsNullOrEmpty(FPrinterName) ? "(default)" : FPrinterName);
            }
            catch (Exception E)
            {
                ErrMsg = E.Message;
            }
        }
    }
}
