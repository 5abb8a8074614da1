/*
 * Reads and writes named text values kept as one XML document in the Miscellaneous table's
 * MiscellaneousBlob. Each get and each set rereads the blob, and a set writes the whole document
 * straight back.
 */
using System.Data.Common;
using System.Text;
using System.Xml;
using AccountsManagerInterfaceUnit;

namespace AccountsDbUnit
{
    public partial class TAccountsDatabase
    {
        /// <summary>
        /// The miscellaneous data kept as XML in the Miscellaneous table's MiscellaneousBlob; a value set is written back at
        /// once. The XML's form is shown nowhere: plainest reading, &lt;MiscData&gt; with one element per value (UTF-8).
        /// </summary>
        public IXMLMiscDataType GetMetaData()
        {
            return new TXMLMiscDataType(this);
        }

        class TXMLMiscDataType : IXMLMiscDataType
        {
            readonly TAccountsDatabase FDB;

            internal TXMLMiscDataType(TAccountsDatabase ADB)
            {
                FDB = ADB;
            }

            /// <summary>
            /// Loads the first Miscellaneous row's blob as UTF-8 XML; a missing, null or empty blob
            /// yields a new document with a bare MiscData root.
            /// </summary>
            XmlDocument Read()
            {
                XmlDocument Doc = new XmlDocument();
                byte[] Blob = null;
                using (DbDataReader Reader = FDB.InitDataReader("SELECT MiscellaneousBlob FROM Miscellaneous;"))
                    if (Reader.Read() && !Reader.IsDBNull(0))
                        Blob = (byte[])Reader[0];
                if (Blob != null && Blob.Length > 0)
                    Doc.LoadXml(Encoding.UTF8.GetString(Blob));
                else
                    Doc.AppendChild(Doc.CreateElement("MiscData"));
                return Doc;
            }

            string Get(string AName)
            {
                XmlNode Node = Read().DocumentElement.SelectSingleNode(AName);
                // An element not yet stored reads as an empty string, so unset and empty values
                // look alike.
                return Node == null ? "" : Node.InnerText;
            }

            void Set(string AName, string AValue)
            {
                XmlDocument Doc = Read();
                // Adds the element under the root when it is absent; a null value is stored as
                // empty text.
                XmlNode Node = Doc.DocumentElement.SelectSingleNode(AName) ?? Doc.DocumentElement.AppendChild(Doc.CreateElement(AName));
                Node.InnerText = AValue ?? "";
                // Rewrites the blob of every Miscellaneous row; when the table has no row, the
                // value is not saved.
                FDB.ExecuteNonQueryCommand("UPDATE Miscellaneous SET MiscellaneousBlob = ?;", Encoding.UTF8.GetBytes(Doc.OuterXml));
            }

            public string ChartOfAccountsType { get { return Get("ChartOfAccountsType"); } set { Set("ChartOfAccountsType", value); } }

            public string UsedCurrency { get { return Get("UsedCurrency"); } set { Set("UsedCurrency", value); } }
        }
    }
}
