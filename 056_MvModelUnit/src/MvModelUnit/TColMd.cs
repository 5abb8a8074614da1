using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace MvModelUnit
{
    /// <summary>
    /// A grid column: a prototype model, and one cell model per row made from it. A cell's address
    /// is the column's with the row index, "/base/grid/sru[2]".
    /// </summary>
    [TUnitName("MvModelUnit")]
    public class TColMd : TMd
    {
        protected internal TMd FPrototype;

        public TColMd(string Id, TMd Prototype) : base(Id)
        {
            FPrototype = Prototype;
        }

        protected TColMd() : base()
        {
        }

        public TMd Prototype
        {
            get { return FPrototype; }
        }

        /// <summary>
        /// The number of rows (cells) of the column.
        /// </summary>
        public int RowCount()
        {
            return FModels.Count;
        }

        /// <summary>
        /// The cell of row Row.
        /// </summary>
        public TMd get_Value(int Row)
        {
            return FModels[Row];
        }

        /// <summary>
        /// No cell of the column holds a value (each cell's text is empty).
        /// </summary>
        public bool IsEmptyColumn()
        {
            foreach (TMd Cell in FModels)
                if (Cell.ValueAsString() != "")
                    return false;
            return true;
        }

        protected internal override string AddressName(TMd Child)
        {
            return "[" + (FModels.IndexOf(Child) + 1) + "]";
        }

        /// <summary>
        /// Adds a row at the end of this column alone (a column added to a grid that has rows gets one per row).
        /// </summary>
        public void AddRow()
        {
            TMd Cell = NewCell();
            FModels.Add(Cell);
            Cell.FOwner = this;
            Cell.ModelManager = FModelManager;
        }

        /// <summary>
        /// A new cell, copied from the prototype.
        /// </summary>
        protected internal TMd NewCell()
        {
            IXMLDocument Doc = new TXMLDocument((System.ComponentModel.Component)null);
            Doc.SetDocumentElement(Doc.CreateElement("cell", ""));
            FPrototype.ToXmlElement(Doc.GetDocumentElement(), null);
            return ReadChild(Doc.GetDocumentElement().GetChildNodes().FindNode("md"), "1.01");
        }

        protected internal override void WriteData(IXMLNode Node, TWriteXmlParam Param)
        {
            FPrototype.ToXmlElement(Node.AddChild("proto"), Param);
        }

        protected internal override void ReadData(IXMLNode Node, [In] string FileVersion)
        {
            IXMLNode ProtoNode = Node.GetChildNodes().FindNode("proto");
            if (ProtoNode != null)
                FPrototype = ReadChild(ProtoNode.GetChildNodes().FindNode("md"), FileVersion);
        }

        public override void Dispose()
        {
            if (!Disposed_ && FPrototype != null)
                FPrototype.Free();
            base.Dispose();
        }
    }
}
