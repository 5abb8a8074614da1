/*
 * Serves the report-compiler tests as an in-memory DC data source. Set stores values under keys
 * that join form, instance, field and an optional row with slashes. Each DC read parses the XML
 * address it is given back into the same key. A missing key reads as undefined, empty or null and
 * never raises an error. A test fills the object and assigns it to DcCompileAddress.DataAPI before
 * compiling.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Cyvevia.Engines.ReportCompiler;

namespace Cyvevia.Engines.ReportCompiler.Tests
{
    /// <summary>The DC data provider the caller hands in: values by form, instance and field.</summary>
    internal class DcData : IDcDataAPI
    {
        /// <summary>
        /// Keys look like "B2/1/3", or "B3/0/4/1" when a row is given; the values the tests store
        /// are doubles or strings.
        /// </summary>
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void Set(string form, int instance, string field, object value)
        {
            values[form + "/" + instance + "/" + field] = value;
        }

        /// <summary>A value of a table row (0-based), read by an address with an explicit row.</summary>
        public void Set(string form, int instance, string field, int row, object value)
        {
            values[form + "/" + instance + "/" + field + "/" + row] = value;
        }

        private object Get(string address)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(address);
            XmlElement e = doc.DocumentElement;
            object value;
            // A row of "-1" means no row, so the key gets no suffix and matches a value stored by
            // the four-argument Set.
            string row = e.GetAttribute("row") == "-1" ? "" : "/" + e.GetAttribute("row");
            values.TryGetValue(e.GetAttribute("form") + "/" + e.GetAttribute("instance") + "/" + e.GetAttribute("field") + row, out value);
            return value;
        }

        public int valueTypeDC(long wpDataId, string address)
        {
            object value = Get(address);
            return value is double ? CompilerFieldType.NUMBER : value is string ? CompilerFieldType.STRING : CompilerFieldType.UNDEFINED;
        }

        public bool valueAsBooleanDC(long wpDataId, string address) { return false; }

        public double valueAsNumberDC(long wpDataId, string address, out bool isEmptyValue)
        {
            object value = Get(address);
            // Anything but a double, including a missing key, is reported as empty and read as 0.
            isEmptyValue = !(value is double);
            return value is double ? (double)value : 0;
        }

        public string valueAsStringDC(long wpDataId, string address) { return Get(address) as string; }

        public string valueAsDateTimeDC(long wpDataId, string address) { return ""; }

        public int[] getFormInstancesDC(long wpDataId, string form)
        {
            // The slash after the form keeps "B2" from matching "B20"; for example, keys B2/0/3,
            // B2/1/4 and B2/2/3 give [0, 1, 2].
            return values.Keys.Where(k => k.StartsWith(form + "/")).Select(k => int.Parse(k.Split('/')[1])).Distinct().OrderBy(i => i).ToArray();
        }

        public int getNumberOfEndlessRowsDC(long wpDataId, string address) { return 0; }
    }
}
