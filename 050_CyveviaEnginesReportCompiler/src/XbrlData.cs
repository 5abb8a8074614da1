/*
 * Holds one typed value read from an XML element, plus the codes for its number and date formats.
 * Load reads the type attribute through StrToValueType and fills only the value field for that
 * type; the other fields keep their earlier values. SetXbrlNumFormat and SetXbrlDateFormat derive
 * format codes from separator strings and a date pattern. Either one overwrites a code that Load
 * may have set.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Windows.Forms;

namespace Cyvevia.Engines.ReportCompiler
{
    public class XbrlData
    {
        /// <summary>
        /// Only one of the value fields that follow is meaningful, and valueType selects which one.
        /// </summary>
        public XbrlValueType valueType;
        public double numValue;
        public string strValue;
        public bool boolValue;
        public DateTime dateValue;
        public int decimals;
        public int scale;
        public int xbrlNumFormat;
        public int xbrlDateFormat;

        /// <summary>
        /// Sets XBRL number formattings to be used when save
        /// xbrl instance documents
        /// </summary>
        public void SetXbrlNumFormat(ref string thousandSep, ref string decSeparator)
        {
            // A null or empty thousands separator forces a decimal comma and code 1.
            if (String.IsNullOrEmpty(thousandSep))
            {
                decSeparator = ",";
                this.xbrlNumFormat = 1;
            }
            else if (thousandSep.Equals(" ") || thousandSep.Equals(Convert.ToString(char.ConvertFromUtf32(160))))
            {
                // A space or a non-breaking space (U+00A0) keeps a comma or point decimal
                // separator. Any other decimal separator is replaced by a comma.
                if (decSeparator == ",")
                    this.xbrlNumFormat = 5;
                else if (decSeparator == ".")
                    this.xbrlNumFormat = 6;
                else
                {
                    decSeparator = ",";
                    this.xbrlNumFormat = 5;
                }
            }
            else if (thousandSep.Equals(","))
            {
                // For example, "," goes in and comes back with "." as the decimal separator and
                // code 2, whatever decSeparator held before.
                decSeparator = ".";
                this.xbrlNumFormat = 2;
            }
            else if (thousandSep.Equals("."))
            {
                decSeparator = ",";
                this.xbrlNumFormat = 4;
            }
            else
            {
                // An unrecognised separator is rewritten to ".", so the caller's ref arguments end
                // as a matching pair.
                thousandSep = ".";
                decSeparator = ",";
                this.xbrlNumFormat = 4;
            }
        }

        internal void SetXbrlDateFormat(string format)
        {
            // Code 1 stays for any pattern not listed below. Case does not matter because the
            // pattern is upper-cased first, and a null format throws.
            this.xbrlDateFormat = 1;
            format = format.ToUpper();

            if (format.Equals("%D.%M.%Y") || format.Equals("%D.%M.%C%Y"))
                this.xbrlDateFormat = 2;
            else if (format.Equals("%M.%D.%Y") || format.Equals("%M.%D.%C%Y"))
                this.xbrlDateFormat = 3;
            else if (format.Equals("%D/%M/%Y") || format.Equals("%D/%M/%C%Y"))
                this.xbrlDateFormat = 8;
            else if (format.Equals("%M/%D/%Y") || format.Equals("%M/%D/%C%Y"))
                this.xbrlDateFormat = 9;
        }

        internal void Load(XmlElement aNode)
        {
            // An unknown type string throws here, before the text is read.
            this.valueType = StrToValueType(aNode.GetAttribute("type"));
            string textValue = aNode.InnerText;

            switch (this.valueType)
            {
                case XbrlValueType.Numeric:
                    // The invariant culture means "1234.5" parses to 1234.5 whatever the UI locale
                    // is. The dec, scale and format attributes must be integer strings, or
                    // Int32.Parse throws.
                    this.numValue = Double.Parse(textValue, CultureInfo.InvariantCulture);
                    this.decimals = Int32.Parse(aNode.GetAttribute("dec"));
                    this.scale = Int32.Parse(aNode.GetAttribute("scale"));
                    this.xbrlNumFormat = Int32.Parse(aNode.GetAttribute("format"));
                    break;
                case XbrlValueType.String:
                    this.strValue = textValue;
                    break;
                case XbrlValueType.Date:
                    // Empty text gives DateTime.MinValue instead of a parse error. Otherwise the
                    // text must be exactly eight digits: year, month, day.
                    if (String.IsNullOrEmpty(textValue))
                        this.dateValue = DateTime.MinValue;
                    else
                        this.dateValue = DateTime.ParseExact(textValue, "yyyyMMdd", CultureInfo.InvariantCulture);

                    this.xbrlDateFormat = Int32.Parse(aNode.GetAttribute("format"));
                    break;
                case XbrlValueType.Bool:
                    // Only the exact text "1" is true, so "true" reads as false.
                    this.boolValue = (textValue == "1") ? true : false;
                    break;
                // Undefined leaves every value field untouched.
                default:
                    break;
            }
        }

        private XbrlValueType StrToValueType(string v)
        {
            // Matching is exact and case-sensitive, and the text "data" selects Date.
            if (v == "undefined")
                return XbrlValueType.Undefined;
            else if (v == "numeric")
                return XbrlValueType.Numeric;
            else if (v == "string")
                return XbrlValueType.String;
            else if (v == "data")
                return XbrlValueType.Date;
            else if (v == "bool")
                return XbrlValueType.Bool;
            else
                throw new Exception("XbrlData.StrToValueType: Bad parameter:" + v);
        }
    }
}
