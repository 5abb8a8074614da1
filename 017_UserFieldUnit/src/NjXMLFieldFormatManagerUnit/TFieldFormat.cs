using System.Globalization;
using System.Xml;
using Borland.Delphi;

namespace NjXMLFieldFormatManagerUnit
{
    /// <summary>What a field's value is formatted as (kNumeric: a number).</summary>
    [TUnitName("NjXMLFieldFormatManagerUnit")]
    public enum TXMLFormatKind
    {
        kNumeric
    }

    /// <summary>
    /// A field's format as a user field keeps it (its text: a "format" element with an attribute for each setting): the
    /// number's decimals, separators, zero and sign, whether it is divided (by the template's divisor) or written in words.
    /// </summary>
    [TUnitName("NjXMLFieldFormatManagerUnit")]
    public class TFieldFormat
    {
        public TXMLFormatKind Kind;
        public int MinDec;
        public int MaxDec;
        public string ThousandsSeparator = "";
        public char DecSeparator = ',';
        public bool ShowZero = true;
        public bool ChangeSign;
        public bool ShowMaxDecIfAnyDecimals;
        public bool ToText;
        public bool UseDivisor;

        public TFieldFormat()
        {
        }

        /// <summary>The format of the text ToString gives; an empty or unreadable text gives the default format.</summary>
        public TFieldFormat(string Text)
        {
            if (string.IsNullOrEmpty(Text))
                return;
            XmlDocument Document = new XmlDocument();
            try
            {
                Document.LoadXml(Text);
            }
            catch (XmlException)
            {
                return;
            }
            XmlElement E = Document.DocumentElement;
            MinDec = Int(E, "min-dec");
            MaxDec = Int(E, "max-dec");
            ThousandsSeparator = E.GetAttribute("thousands-separator");
            if (E.GetAttribute("decimal-separator").Length > 0)
                DecSeparator = E.GetAttribute("decimal-separator")[0];
            ShowZero = E.GetAttribute("show-zero") != "false";
            ChangeSign = E.GetAttribute("change-sign") == "true";
            ShowMaxDecIfAnyDecimals = E.GetAttribute("show-max-dec-if-any-decimals") == "true";
            ToText = E.GetAttribute("to-text") == "true";
            UseDivisor = E.GetAttribute("use-divisor") == "true";
        }

        static int Int(XmlElement E, string Name)
        {
            int Value;
            return int.TryParse(E.GetAttribute(Name), NumberStyles.Integer, CultureInfo.InvariantCulture, out Value) ? Value : 0;
        }

        public override string ToString()
        {
            XmlDocument Document = new XmlDocument();
            XmlElement E = Document.CreateElement("format");
            E.SetAttribute("kind", "numeric");
            E.SetAttribute("min-dec", MinDec.ToString(CultureInfo.InvariantCulture));
            E.SetAttribute("max-dec", MaxDec.ToString(CultureInfo.InvariantCulture));
            E.SetAttribute("thousands-separator", ThousandsSeparator ?? "");
            E.SetAttribute("decimal-separator", DecSeparator.ToString());
            E.SetAttribute("show-zero", ShowZero ? "true" : "false");
            E.SetAttribute("change-sign", ChangeSign ? "true" : "false");
            E.SetAttribute("show-max-dec-if-any-decimals", ShowMaxDecIfAnyDecimals ? "true" : "false");
            E.SetAttribute("to-text", ToText ? "true" : "false");
            E.SetAttribute("use-divisor", UseDivisor ? "true" : "false");
            return E.OuterXml;
        }

        public void Free()
        {
        }
    }
}
