using Borland.Delphi;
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

        public object RootTreeNodeData
        {
            get { return FRootTreeNodeData; }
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
