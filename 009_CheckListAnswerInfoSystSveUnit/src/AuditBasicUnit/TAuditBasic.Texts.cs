using Borland.Vcl;

namespace AuditBasicUnit
{
    public partial class TAuditBasic
    {
        /// <summary>The memo's text with aText added on a line of its own (aText alone when the memo is empty).</summary>
        public static string AddTextToMemoText(string aMemoText, string aText)
        {
            if (string.IsNullOrEmpty(aMemoText))
                return aText ?? "";
            return aMemoText + "\r\n" + (aText ?? "");
        }

        /// <summary>Adds aText as the rich edit's last line, in the font size and style given.</summary>
        public static void AddStringInRichEdit(TRichEdit aRichEdit, int aFontSize, TFontStyles aStyle, string aText)
        {
            aRichEdit.SelStart = aRichEdit.Text.Length;
            aRichEdit.SelAttributes.Size = aFontSize;
            aRichEdit.SelAttributes.Style = aStyle;
            aRichEdit.Lines.Add(aText ?? "");
        }
    }
}
