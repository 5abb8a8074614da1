using System.IO;
using AuditPrint;
using ReportTypesUnit;

namespace WpReportUnit
{
    /// <summary>
    /// The printout of a word-processor document of the audit file: the document made anew from its template (unless the
    /// user edits it), then its title as the headline and its text, paragraph by paragraph, over the width of the page.
    /// The text is the document's rich-text file read as plain text (the fonts and layout of the word processor are not
    /// printed); a document with no file prints its title only.
    /// </summary>
    [Borland.Delphi.TUnitName("WpReportUnit")]
    public class TWpReport : TAuditPrintout
    {
        readonly WordProcessorModelUnit.TWordProcessorModel FWpModel;

        public TWpReport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, WordProcessorModelUnit.TWordProcessorModel WpModel)
            : base(WpModel.Title, AppStorageUnit)
        {
            FWpModel = WpModel;
        }

        public override void Body()
        {
            FWpModel.CompileDoc();
            PrintHeadline(FWpModel.Title);
            string FileName = FWpModel.RTFFileName;
            if (string.IsNullOrEmpty(FileName) || !File.Exists(FileName))
                return;
            string Text;
            using (System.Windows.Forms.RichTextBox Box = new System.Windows.Forms.RichTextBox())
            {
                Box.Rtf = File.ReadAllText(FileName);
                Text = Box.Text;
            }
            foreach (string Paragraph in Text.Replace("\r\n", "\n").Split('\n'))
            {
                if (Paragraph.Trim() != "")
                    LongTextPrint(Paragraph, 0.0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
                NewRow(TRowSpacing.rsNormal);
            }
        }
    }
}
