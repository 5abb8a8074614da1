using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace MvModelUnit
{
    /// <summary>
    /// A model that holds one value; Defined tells whether the value was given. Setting a value
    /// different from the one held marks the model changed.
    /// </summary>
    [TUnitName("MvModelUnit")]
    public abstract class TFldMd : TMd
    {
        protected internal bool FDefined = true;

        protected TFldMd(string Id) : base(Id)
        {
        }

        protected TFldMd() : base()
        {
        }

        public bool Defined
        {
            get { return FDefined; }
            set
            {
                if (FDefined != value)
                {
                    FDefined = value;
                    DoChanged(TObserverEvent.oeChanged);
                }
            }
        }

        /// <summary>
        /// The value as text, the form it has in the file.
        /// </summary>
        protected internal abstract string GetValueText();

        protected internal abstract void SetValueText(string Text);

        public override string ValueAsString()
        {
            return GetValueText();
        }

        protected internal override void WriteData(IXMLNode Node, TWriteXmlParam Param)
        {
            AppendTextNode(TMd.Meta.Instance, Node, "v", GetValueText());
            if (!FDefined)
                AppendTextNode(TMd.Meta.Instance, Node, "undef", "1");
        }

        protected internal override void ReadData(IXMLNode Node, [In] string FileVersion)
        {
            IXMLNode ValueNode = Node.GetChildNodes().FindNode("v");
            SetValueText(ValueNode != null ? ValueNode.GetText() : "");
            FDefined = Node.GetChildNodes().FindNode("undef") == null;
        }
    }
}
