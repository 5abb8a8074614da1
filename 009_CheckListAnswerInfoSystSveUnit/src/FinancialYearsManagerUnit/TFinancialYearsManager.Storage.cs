using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using CYVEVIADateUnit;
using StorageTypes;
using StorageXmlIndexUnit;

namespace FinancialYearsManagerUnit
{
    /// <summary>
    /// The financial years written into the document's storage file, as TReadEntry reads them back: an entry without data
    /// whose index node holds a "year" node a year (its first and last day, "yyyy-MM-dd"), the current year first.
    /// </summary>
    public partial class TFinancialYearsManager : IStorageWriteEntry
    {
        public const string EntryType = "FinancialYearsManager";

        public string GetDescription()
        {
            return "Financial years";
        }

        public string GetEntryType()
        {
            return EntryType;
        }

        public bool OkToWrite()
        {
            return true;
        }

        public void WriteChildren(IWriteManager aWriteManager, IXMLEntryType aParentEntry, TWriteSettings aSettings)
        {
        }

        public TStream WriteFirst(TWriteSettings aSettings)
        {
            return null;
        }

        public TStream WriteNext(TWriteSettings aSettings)
        {
            return null;
        }

        public void WriteToIndex(IXMLNode aNode, TWriteSettings aSettings)
        {
            foreach (TFinancialYear Year in FFinancialYears)
            {
                IXMLNode Node = aNode.AddChild("year", -1);
                Node.SetAttribute("start", TCyveviaDate.DateTimeToISO8601Str(Year.GetStartDate()));
                Node.SetAttribute("end", TCyveviaDate.DateTimeToISO8601Str(Year.GetEndDate()));
            }
        }

        /// <summary>The financial years' entry of a storage file: its years are added to the storage unit's years, in order.</summary>
        [Borland.Delphi.TUnitName("FinancialYearsManagerUnit")]
        public class TReadEntry : TStorageReadEntry
        {
            [CLSCompliant(false), ComVisible(false)]
            public class ClassRef : __n7c7a6a82ae39d148cbf8c363
            {
                public static readonly ClassRef Instance = new ClassRef();

                public ClassRef()
                {
                    FInstanceTypeHandle = typeof(TReadEntry).TypeHandle;
                    FClassParent = __nb235c1e93c71e7796b98d39c;
                }
            }

            public TReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData)
            {
            }

            public override bool ReadChildren(IReadManager aReadManager, object aInfo)
            {
                TFinancialYearsManager Years = (TFinancialYearsManager)((PelviZo.TMEPStorageUnit)aInfo).InsertModelManager(typeof(TFinancialYearsManager));
                IXMLNodeList Nodes = IndexNode.GetChildNodes();
                for (int I = 0; I < Nodes.GetCount(); I++)
                    if (Nodes.Get(I).GetNodeName() == "year")
                        Years.AddFinancialYear(TCyveviaDate.ISO8601StrToDateTime(Convert.ToString(Nodes.Get(I).GetAttribute("start"))), TCyveviaDate.ISO8601StrToDateTime(Convert.ToString(Nodes.Get(I).GetAttribute("end"))));
                return true;
            }
        }
    }
}
