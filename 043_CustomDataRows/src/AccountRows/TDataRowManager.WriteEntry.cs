/*
 * Serialises one account row manager for the storage writer. WriteToIndex puts its id on the index
 * node. WriteFirst returns the whole manager as one XML document in a memory stream, so WriteNext
 * has nothing further to give. The document holds the caption, the optional template metadata and,
 * for each data row, its id, caption and interval texts. The intervals' resolved accounts are not
 * written; TReadEntry rebuilds them through AddAccountInterval against the model manager's account
 * list.
 */
using System.Xml;
using Borland.Vcl;
using StorageTypes;

namespace AccountRows
{
    public partial class TDataRowManager
    {
        /// <summary>
        /// An account row manager written into a storage file, as TReadEntry reads it back: its id in the index, its
        /// caption, template metadata and rows (id, caption, account intervals) the entry's data.
        /// </summary>
        internal class TWriteEntry : IStorageWriteEntry
        {
            readonly TDataRowManager FRowManager;

            public TWriteEntry(TDataRowManager aRowManager)
            {
                FRowManager = aRowManager;
            }

            public string GetDescription()
            {
                return FRowManager.Caption;
            }

            public string GetEntryType()
            {
                // This is the same kind string that TAccountRowModelManagerReadEntry registers
                // TReadEntry under, so a written entry is read back by TReadEntry.
                return MetaTDataRowManager.Instance.GetRMKind();
            }

            public bool OkToWrite()
            {
                return true;
            }

            /// <summary>
            /// There are no child entries; everything the manager holds goes into WriteFirst's
            /// data.
            /// </summary>
            public void WriteChildren(IWriteManager aWriteManager, StorageXmlIndexUnit.IXMLEntryType aParentEntry, TWriteSettings aSettings)
            {
            }

            public TStream WriteFirst(TWriteSettings aSettings)
            {
                XmlDocument Doc = new XmlDocument();
                XmlElement Manager = (XmlElement)Doc.AppendChild(Doc.CreateElement("DataRowManager"));
                Manager.SetAttribute("caption", FRowManager.Caption);
                // Written only when present; TReadEntry creates template metadata only when it
                // finds the element.
                if (FRowManager.TemplateMetaData != null)
                    Manager.AppendChild(FRowManager.TemplateMetaData.SaveToXml(Doc));
                XmlNode Rows = Manager.AppendChild(Doc.CreateElement("DataRows"));
                // Walks every row in the manager's order, starting GetNextRow from null and
                // stopping when it returns null.
                for (RowUnit.TRow Row = FRowManager.GetNextRow(null); Row != null; Row = FRowManager.GetNextRow(Row))
                {
                    TDataRow DataRow = Row as TDataRow;
                    // Rows that are not TDataRow are skipped, so only account rows are stored.
                    if (DataRow == null)
                        continue;
                    XmlElement RowElement = (XmlElement)Rows.AppendChild(Doc.CreateElement("DataRow"));
                    RowElement.SetAttribute("id", DataRow.Id);
                    RowElement.SetAttribute("caption", DataRow.Caption);
                    XmlNode Intervals = RowElement.AppendChild(Doc.CreateElement("AccountIntervals"));
                    // Stores each interval's text, for example "1000-1999,3000", as an element's
                    // inner text, in list order.
                    for (int I = 0; I < DataRow.AccountIntervals.Count; I++)
                        Intervals.AppendChild(Doc.CreateElement("AccountInterval")).InnerText = DataRow.AccountIntervals[I].Interval;
                }
                TMemoryStream Result = new TMemoryStream();
                Doc.Save((System.IO.Stream)Result);
                return Result;
            }

            /// <summary>
            /// Null ends the entry's data, so the entry's data is the single stream from
            /// WriteFirst.
            /// </summary>
            public TStream WriteNext(TWriteSettings aSettings)
            {
                return null;
            }

            public void WriteToIndex(IXMLNode aNode, TWriteSettings aSettings)
            {
                // The id goes into the index, not the data. TReadEntry.Id reads it back from there
                // and gives "" when there is no index node.
                aNode.SetAttribute("id", FRowManager.Id);
            }
        }
    }
}
