// Stand-in for PdfExtDoc.DevExpressPdfMerger: checks the PDF and writes it to the output name; the DevExpress PDF engine that merges the external documents into it is not rebuilt.
using System;
using System.IO;

namespace PdfExtDoc
{
    public class DevExpressPdfMerger : MergePdf
    {
        public DevExpressPdfMerger(string InFileName, string OutFileName) : base(InFileName, OutFileName)
        {
        }

        public override void Execute()
        {
            try
            {
                ErrMsg = CheckPdf(FInFileName);
                if (ErrMsg.Length == 0 && !string.Equals(Path.GetFullPath(FInFileName), Path.GetFullPath(FOutFileName), StringComparison.Ordinal))
                    File.Copy(FInFileName, FOutFileName, true);
            }
            catch (Exception E)
            {
                ErrMsg = E.Message;
            }
        }
    }
}
