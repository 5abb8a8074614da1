using System.Collections.Generic;
using System.Xml;
using Borland.Delphi;

namespace StructuredInfoUnit
{
    /// <summary>
    /// A structured-info model: its metadata (the "metadata" element, as XML text) and its rows of values
    /// (each "row" element's children, column by column).
    /// </summary>
    [TUnitName("StructuredInfoUnit")]
    public class TStructuredInfo
    {
        internal string FFileName;
        internal string FMetaData = "";
        internal readonly List<TStructuredInfoRow> FRows = new List<TStructuredInfoRow>();

        internal TStructuredInfo(string aFileName, XmlElement aRoot)
        {
            FFileName = aFileName;
            foreach (XmlNode Node in aRoot.ChildNodes)
            {
                if (Node.NodeType != XmlNodeType.Element)
                    continue;
                if (Node.Name == "metadata")
                    FMetaData = Node.OuterXml;
                else if (Node.Name == "row")
                    FRows.Add(new TStructuredInfoRow(Node));
            }
        }

        public string MetaData
        {
            get { return FMetaData; }
        }

        public int RowCount
        {
            get { return FRows.Count; }
        }

        public TStructuredInfoRow get_Rows(int aIndex)
        {
            return FRows[aIndex];
        }

        /// <summary>
        /// The index of the first row whose value in column aColumn is aValue, or -1.
        /// </summary>
        public int FindColumnRowindex(string aValue, int aColumn)
        {
            for (int I = 0; I < FRows.Count; I++)
            {
                if (FRows[I].GetFormatedValue(aColumn) == aValue)
                    return I;
            }
            return -1;
        }
    }
}
