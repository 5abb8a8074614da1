using System.Xml;
using Borland.Vcl;
using StorageTypes;
using StorageXmlIndexUnit;

namespace TransferAnnualAccountUnit
{
    /// <summary>
    /// The company's basic data a closing of books file holds (its "BasExport" entry): the entry's data is
    /// &lt;BasExport&gt;&lt;field id=".."&gt;value&lt;/field&gt;...&lt;/BasExport&gt;, each value going into the string field of the same
    /// id of the current year's fundamental data.
    /// </summary>
    public partial class TBasExportReadEntry
    {
        public new partial class xo
        {
            public static xo cfa;
        }

        public TBasExportReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData)
        {
        }

        /// <summary>Reads the fields into the audit document whose storage unit aInfo is; false when the entry holds no data.</summary>
        public override bool ReadChildren(IReadManager aReadManager, object aInfo)
        {
            AuditStorageUnit.TAuditStorageUnit Document = (aInfo is PelviZo.TMEPStorageUnit ? ((PelviZo.TMEPStorageUnit)aInfo).Owner as AuditStorageUnit.TAuditStorageUnit : null);
            TMemoryStream Data = new TMemoryStream();
            try
            {
                if (Document == null || !aReadManager.ReadEntryData(this, Data))
                    return false;
                XmlDocument Doc = new XmlDocument();
                Data.Position = 0;
                Doc.Load((System.IO.Stream)Data);
                MvModelUnit.TMd Fundamental = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.Meta.Instance, Document, CompDataUnit.TCompData.MakeYearsStr(1) + "/");
                if (Fundamental != null)
                    foreach (XmlElement Field in Doc.DocumentElement.GetElementsByTagName("field"))
                    {
                        MvModelUnit.TStrMd Target = Fundamental.FindModel(Field.GetAttribute("id"), false) as MvModelUnit.TStrMd;
                        if (Target != null)
                            Target.Value = Field.InnerText;
                    }
                return true;
            }
            finally
            {
                Data.Free();
            }
        }
    }
}
