/*
 * Divides numbers by a divider chosen by the format element and reports the divider's power of ten
 * as the XBRL scale. The dividers come to the constructor as a comma-separated list of id=value
 * pairs, kept in input order. Formats without a div-id use the default divider.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Cyvevia.Engines.ReportCompiler
{
    public class NumericDivider
    {
        /// <summary>
        /// Searched in list order, so when ids are duplicated the first one wins.
        /// </summary>
        private List<KeyValuePair<string, int>> dividers = new List<KeyValuePair<string, int>>();
        private int defaultDivider = 1;
                   
        public NumericDivider(int defaultDivider, string dividersStr)
        {
            this.defaultDivider = defaultDivider;
            if (!string.IsNullOrEmpty(dividersStr))
            {
                foreach (string divItem in dividersStr.Split(new char[] { ',' }))
                {
                    // E.g. "k=1000, m=1000000" maps k to 1000 and m to 1000000. An item without
                    // '=' throws IndexOutOfRangeException, and a non-integer value throws
                    // FormatException, so the constructor fails.
                    string[] dv = divItem.Split(new char[] { '=' });
                    dividers.Add(new KeyValuePair<string, int>(dv[0].Trim(), int.Parse(dv[1].Trim())));
                }
            }
        }

        public double UseDivider(XmlElement fldFormatElement, double value, out int scale)
        {
            scale = 0;

            if (fldFormatElement.GetAttribute("use-div") != "on") return value;

            string divId = fldFormatElement.GetAttribute("div-id");

            if (string.IsNullOrEmpty(divId))
            {
                // The scale is log10 of the divider rounded to the nearest integer: 1000 gives 3,
                // and 500 gives 3 from 2.699. A divider of 0 makes Log10 negative infinity, and
                // Convert.ToInt32 throws on it.
                scale = Convert.ToInt32(Math.Log10(defaultDivider));
                return value / defaultDivider;
            }
            else
            {
                foreach (KeyValuePair<string, int> divider in dividers)
                {
                    if (divider.Key.Equals(divId))
                    {
                        scale = Convert.ToInt32(Math.Log10(divider.Value));
                        return value / divider.Value;
                    }
                }
            }

            // Reached when use-div is on but div-id matches no entry; the value stays undivided
            // with scale 0.
            return value;
        }
    }
}
