using System;
using Borland.Delphi;
using Borland.Vcl;

namespace iXbrlDataUnit
{
    /// <summary>
    /// The inline-XBRL data a text or section of a document generator template carries: the kind of value it is tagged
    /// as. Saved as the "type" attribute of its node, by the unit's labels (cValueTypeArr: undefined, numeric, ...).
    /// </summary>
    [TUnitName("iXbrlDataUnit")]
    public class TiXbrlData
    {
        internal TXbrlValueType FValueType;

        public TiXbrlData()
        {
            FValueType = TXbrlValueType.xvtUndefined;
        }

        public TXbrlValueType ValueType
        {
            get { return FValueType; }
            set { FValueType = value; }
        }

        public TiXbrlData CreateCopy()
        {
            TiXbrlData Result = new TiXbrlData();
            Result.FValueType = FValueType;
            return Result;
        }

        /// <summary>
        /// An unknown or missing label reads as undefined.
        /// </summary>
        public void Load(IXMLNode aNode)
        {
            string label = Convert.ToString(aNode.GetAttribute("type"));
            int index = Array.IndexOf(Units.iXbrlDataUnit.cValueTypeArr, label);
            FValueType = index < 0 ? TXbrlValueType.xvtUndefined : (TXbrlValueType)index;
        }

        public void Save(IXMLNode aNode)
        {
            aNode.SetAttribute("type", Units.iXbrlDataUnit.cValueTypeArr[(int)FValueType]);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
