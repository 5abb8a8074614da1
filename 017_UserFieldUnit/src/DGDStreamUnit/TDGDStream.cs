using Borland.Delphi;
using Borland.Vcl;
using TreeNodeDataUnit;

namespace DGDStreamUnit
{
    /// <summary>
    /// The content of a document generator template: the tree of its nodes under one root. The callers take the root
    /// as an object and cast it to TTreeNodeData.
    /// </summary>
    [TUnitName("DGDStreamUnit")]
    public class TDGDStream
    {
        internal TTreeNodeData FRootTreeNodeData = new TTreeNodeData("");
        internal bool FExtendedEdit;
        internal bool FSystemTemplate;

        public object RootTreeNodeData
        {
            get { return FRootTreeNodeData; }
        }

        /// <summary>
        /// Whether the template may be edited beyond its texts (the node frames tell their views).
        /// </summary>
        public bool ExtendedEdit
        {
            get { return FExtendedEdit; }
            set { FExtendedEdit = value; }
        }

        /// <summary>
        /// Whether the template is one of the program's own (system) templates.
        /// </summary>
        public bool SystemTemplate
        {
            get { return FSystemTemplate; }
            set { FSystemTemplate = value; }
        }

        /// <summary>
        /// Declares the template's namespaces on a document's root before template nodes are put under it. The
        /// template's nodes use no prefixed names in the tree, so none is declared.
        /// </summary>
        public static void SetNameSpaces(IXMLDocument aDoc)
        {
        }

        /// <summary>
        /// Takes over a copy of the other template's tree.
        /// </summary>
        public void Assign(TDGDStream Source)
        {
            FRootTreeNodeData = Source.FRootTreeNodeData.CreateCopy();
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
