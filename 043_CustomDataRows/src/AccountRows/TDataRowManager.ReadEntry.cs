using System.Xml;
using AccountRowModelManagerUnit;
using Borland.Vcl;

namespace AccountRows
{
    public partial class TDataRowManager
    {
        /// <summary>
        /// An account row manager stored in a storage file (entry type "account", under the "AccountRowModelManager"
        /// entry): its id is in the index, its rows are the entry's data:
        /// &lt;DataRowManager caption=".."&gt;[&lt;template-metadata .../&gt;]&lt;DataRows&gt;&lt;DataRow id=".." caption=".."&gt;
        /// &lt;AccountIntervals&gt;&lt;AccountInterval&gt;1000-1999&lt;/AccountInterval&gt;...
        /// </summary>
        internal partial class TReadEntry
        {
            public string Id
            {
                get { return IndexNode == null ? "" : TXMLNode.VarToStr(IndexNode.GetAttribute("id")); }
            }

            /// <summary>
            /// Reads the row manager into the account row model manager of the storage unit aInfo, over that model
            /// manager's account list; false when the entry holds no data.
            /// </summary>
            public override bool ReadChildren(StorageTypes.IReadManager aReadManager, object aInfo)
            {
                TMemoryStream Data = new TMemoryStream();
                try
                {
                    if (!aReadManager.ReadEntryData(this, Data))
                        return false;
                    TAccountRowModelManager ModelManager = (TAccountRowModelManager)((PelviZo.TMEPStorageUnit)aInfo).InsertModelManager(typeof(TAccountRowModelManager));
                    TDataRowManager RowManager = new TDataRowManager(ModelManager.AccountList, ModelManager);
                    RowManager.Id = Id;
                    XmlDocument Doc = new XmlDocument();
                    Data.Position = 0;
                    Doc.Load((System.IO.Stream)Data);
                    RowManager.Caption = Doc.DocumentElement.GetAttribute("caption");
                    XmlElement Template = Doc.DocumentElement["template-metadata"];
                    if (Template != null)
                    {
                        RowManager.TemplateMetaData = new TemplateMetadataUnit.TTemplateMetadata(TemplateMetadataUnit.TTemplateKind.tkTemplate, "");
                        RowManager.TemplateMetaData.LoadFromXml(Template);
                    }
                    XmlElement Rows = Doc.DocumentElement["DataRows"];
                    if (Rows != null)
                        foreach (XmlElement RowElement in Rows.GetElementsByTagName("DataRow"))
                        {
                            TDataRow Row = new TDataRow(RowManager);
                            Row.Id = RowElement.GetAttribute("id");
                            Row.Caption = RowElement.GetAttribute("caption");
                            foreach (XmlElement Interval in RowElement.GetElementsByTagName("AccountInterval"))
                                Row.AddAccountInterval(Interval.InnerText);
                        }
                    ModelManager.AddModel(RowManager);
                    return true;
                }
                finally
                {
                    Data.Free();
                }
            }
        }
    }
}
