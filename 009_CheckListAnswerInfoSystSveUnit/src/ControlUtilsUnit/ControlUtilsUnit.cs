using System.Text;
using System.Text.RegularExpressions;
using Borland.Vcl;

namespace ControlUtilsUnit
{
    /// <summary>
    /// Helpers for the VCL controls of the dialogs (the one body of TCtrlUtils; the unit's other files are
    /// class-reference copies): a rich edit filled from a short HTML text.
    /// </summary>
    [Borland.Delphi.TUnitName("ControlUtilsUnit")]
    public class TCtrlUtils
    {
        /// <summary>The class reference of TCtrlUtils under the name the dialogs use.</summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class it : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly it bki = new it();

            public it()
            {
                FInstanceTypeHandle = typeof(TCtrlUtils).TypeHandle;
            }
        }

        /// <summary>
        /// Fills the read-only rich edit with the HTML text in the given font size: a line break at br and at the
        /// end of a paragraph (p, div, li), other tags dropped, the character entities read; a plain text is shown
        /// as it stands.
        /// </summary>
        public static void SetRichEditFromHtml(it Self, TRichEdit RichEdit, int FontSize, string Html)
        {
            RichEdit.Clear();
            RichEdit.DefAttributes.Size = FontSize;
            RichEdit.SelAttributes.Size = FontSize;
            RichEdit.Text = HtmlToText(Html);
            RichEdit.SelStart = 0;
        }

        /// <summary>The text of a short HTML text, lines ending in CR LF.</summary>
        public static string HtmlToText(string Html)
        {
            string S = Html ?? "";
            S = Regex.Replace(S, @"\r\n?|\n", " ");
            S = Regex.Replace(S, @"<\s*br\s*/?\s*>", "\r\n", RegexOptions.IgnoreCase);
            S = Regex.Replace(S, @"<\s*/\s*(p|div|li)\s*>", "\r\n", RegexOptions.IgnoreCase);
            S = Regex.Replace(S, @"<[^>]*>", "");
            S = System.Net.WebUtility.HtmlDecode(S);
            StringBuilder Result = new StringBuilder();
            foreach (string Line in S.Split(new[] { "\r\n" }, System.StringSplitOptions.None))
            {
                if (Result.Length > 0)
                    Result.Append("\r\n");
                Result.Append(Regex.Replace(Line, " {2,}", " ").Trim());
            }
            return Result.ToString().TrimEnd('\r', '\n');
        }
    }
}
