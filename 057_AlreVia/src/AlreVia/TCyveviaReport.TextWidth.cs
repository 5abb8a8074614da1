using Borland.Delphi;
using ReportTypesUnit;

namespace AlreVia
{
    public partial class TCyveviaReport
    {
        /// <summary>TextPrint within a width (-1: the text's own), in no frame.</summary>
        public void TextPrint(string aText, [Extended] double aXPos, string aFont, TTabAlignment aTabAlignment, [Extended] double aTextWidth)
        {
            TextPrint(aText, aXPos, aFont, aTabAlignment, aTextWidth, null, false);
        }
    }
}
