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
    public partial class TDGDStream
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
        /// Declares the namespaces of the template's XML (OpenOffice's, which the report compiler reads) on a document's
        /// root, before template nodes or styles are put under it.
        /// </summary>
        public static void SetNameSpaces(IXMLDocument aDoc)
        {
            IXMLNode root = aDoc.GetDocumentElement();
            root.DeclareNamespace("office", "http://openoffice.org/2000/office");
            root.DeclareNamespace("style", "http://openoffice.org/2000/style");
            root.DeclareNamespace("text", "http://openoffice.org/2000/text");
            root.DeclareNamespace("table", "http://openoffice.org/2000/table");
            root.DeclareNamespace("draw", "http://openoffice.org/2000/drawing");
            root.DeclareNamespace("fo", "http://www.w3.org/1999/XSL/Format");
            root.DeclareNamespace("xlink", "http://www.w3.org/1999/xlink");
            root.DeclareNamespace("svg", "http://www.w3.org/2000/svg");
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
