using System;
using Borland.Vcl;
using iXbrlDataUnit;
using XbrlPackageTypes;

namespace XbrlExportElementSettingUnit
{
    /// <summary>
    /// What an instance needs of an element of a taxonomy: its reference name ("prefix:name"), kind, caption, the kind of
    /// value it holds, whether it is reported for a period or a day, and the unit of a numeric value. Read from an
    /// "element" node of a taxonomy's export settings (attributes ref, kind, caption, type, period, unit); a tuple's
    /// elements are its child nodes.
    /// </summary>
    public partial class TXbrlExportElementSetting
    {
        internal static readonly string[] cKindArr = { "element", "tuple", "hypercube", "leader-string" };
        internal static readonly string[] cPeriodTypeArr = { "duration", "instant" };

        internal string FRefName = "";
        internal string FCaption = "";
        internal TXbrlExportElementKind FKind;
        internal TXbrlValueType FValueType;
        internal TXbrlPeriodType FPeriodType;
        internal string FUnit = "";
        internal TXbrlExportElementSetting FParent;

        internal void Load(IXMLNode aNode, TXbrlExportElementSetting aPrimaryItem)
        {
            FParent = aPrimaryItem;
            FRefName = Convert.ToString(aNode.GetAttribute("ref"));
            FCaption = aNode.HasAttribute("caption") ? Convert.ToString(aNode.GetAttribute("caption")) : FRefName;
            FKind = (TXbrlExportElementKind)Math.Max(0, Array.IndexOf(cKindArr, Convert.ToString(aNode.GetAttribute("kind"))));
            FValueType = (TXbrlValueType)Math.Max(0, Array.IndexOf(iXbrlDataUnit.Units.iXbrlDataUnit.cValueTypeArr, Convert.ToString(aNode.GetAttribute("type"))));
            FPeriodType = (TXbrlPeriodType)Math.Max(0, Array.IndexOf(cPeriodTypeArr, Convert.ToString(aNode.GetAttribute("period"))));
            FUnit = aNode.HasAttribute("unit") ? Convert.ToString(aNode.GetAttribute("unit")) : "";
            IXMLNodeList Nodes = aNode.GetChildNodes();
            for (int I = 0; I < Nodes.GetCount(); I++)
            {
                if (Nodes.Get(I).GetNodeName() == "element")
                    Children.FList.Add(new TXbrlExportElementSetting(Nodes.Get(I), this));
            }
        }

        /// <summary>The element's reference name, prefix and name: "se-gen-base:Foo".</summary>
        public string RefName
        {
            get { return FRefName; }
        }

        public string Caption
        {
            get { return FCaption; }
        }

        public TXbrlExportElementKind Kind
        {
            get { return FKind; }
        }

        public TXbrlValueType ValueType
        {
            get { return FValueType; }
        }

        public TXbrlPeriodType PeriodType
        {
            get { return FPeriodType; }
        }

        /// <summary>The unit of a numeric value ("iso4217:SEK", "xbrli:pure"); empty for other values.</summary>
        public string UnitName
        {
            get { return FUnit; }
        }

        /// <summary>The tuple the element belongs to; nil for an element of the taxonomy itself.</summary>
        public TXbrlExportElementSetting Parent
        {
            get { return FParent; }
        }
    }

    public partial class TXbrlExportElementSettingList
    {
        public TXbrlExportElementSetting get_Items(int Index)
        {
            return FList[Index];
        }
    }
}
