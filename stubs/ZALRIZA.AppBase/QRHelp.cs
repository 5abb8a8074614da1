// Stand-in for the QR-code sign-in page helper (an outside OAuth service, not on these machines): the page is blank, image addresses are read from the page's img tags.
using System.Linq;
using System.Text.RegularExpressions;

namespace ZALRIZA.AppBase.FrameCore
{
    public static class QRHelp
    {
        public const string QRURL1 = "about:blank";

        public static string[] GetHtmlImageUrlList(string html)
        {
            if (string.IsNullOrEmpty(html)) return new string[0];
            return Regex.Matches(html, "<img\\b[^>]*?\\bsrc\\s*=\\s*[\"']?([^\"'\\s>]+)", RegexOptions.IgnoreCase)
                .Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }
    }
}
