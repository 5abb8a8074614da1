using System.Collections.Generic;
using System.Xml;
using Borland.Delphi;

namespace StructuredInfoUnit
{
    /// <summary>
    /// One row of a structured-info model: its values column by column.
    /// </summary>
    [TUnitName("StructuredInfoUnit")]
    public class TStructuredInfoRow
    {
        internal readonly List<string> FValues = new List<string>();

        internal TStructuredInfoRow(XmlNode aRow)
        {
            foreach (XmlNode Node in aRow.ChildNodes)
            {
                if (Node.NodeType == XmlNodeType.Element)
                    FValues.Add(Node.InnerText);
            }
        }

        /// <summary>
        /// The value of the column as text ("" past the last column).
        /// </summary>
        public string GetFormatedValue(int aColumn)
        {
            return aColumn < FValues.Count ? FValues[aColumn] : "";
        }
    }
}
