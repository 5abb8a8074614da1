// Stand-in for PdfExtDoc.DevExpressPrintPdf: checks the PDF file and the printer; printing itself (a device) is not rebuilt, so a job that passes the checks goes no further.
using System;
using System.Collections.Generic;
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
                // An empty printer name means the default printer. A machine without a print system has no printers.
                List<string> Installed = new List<string>();
                try
                {
                    foreach (string Printer in PrinterSettings.InstalledPrinters)
                        Installed.Add(Printer);
                }
                catch (Exception)
                {
                }
                if (!string.IsNullOrEmpty(FPrinterName) && !Installed.Contains(FPrinterName))
                    ErrMsg = "Printer not found: " + FPrinterName;
                else if (Installed.Count == 0)
                    ErrMsg = "No printers are installed.";
            }
            catch (Exception E)
            {
                ErrMsg = E.Message;
            }
        }
    }
}
