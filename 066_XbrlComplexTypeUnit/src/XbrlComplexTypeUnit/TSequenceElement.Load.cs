using Borland.Vcl;

namespace XbrlComplexTypeUnit
{
    public partial class TSequenceElement
    {
        /// <summary>
        /// The element the sequence entry refers to (its "ref" attribute).
        /// </summary>
        internal string FRef;

        public override void Load(IXMLNode SequenceNode)
        {
            FRef = OleVariantHelper.op_Implicit(SequenceNode.GetAttribute("ref"));
        }

        public string Ref
        {
            get { return FRef; }
        }
    }
}
